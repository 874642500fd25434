using UnityEngine;

/// <summary>
/// Lookups in a GameObject's hierarchy.
/// </summary>
public static class TallaTra
{
    // Depth first, in child order; null when no child at any depth has that name.
    public static GameObject FindGameObjectByNameInAllChildren(GameObject gameObject, string name)
    {
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            GameObject child = gameObject.transform.GetChild(i).gameObject;
            GameObject found = child.name == name ? child : FindGameObjectByNameInAllChildren(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
