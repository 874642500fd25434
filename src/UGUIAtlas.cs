using UnityEngine;

/// <summary>
/// The UI sprites, by name, from Resources/UI/Atlas.
/// </summary>
public static class UGUIAtlas
{
    // null when there is no sprite of that name.
    public static Sprite GetSprite(string spriteName)
    {
        return Resources.Load<Sprite>("UI/Atlas/" + spriteName);
    }
}
