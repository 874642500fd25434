using UnityEngine;

/// <summary>
/// A bar of hit points over a target. Create instantiates the bar's prefab and puts it under the
/// target, so that it follows it; the subclass draws the points.
/// </summary>
public abstract class Lifebar : MonoBehaviour
{
    protected int mHP;

    protected int mMaxHP;

    protected static T Create<T>(string path, Transform target, Vector3 offset, int maxHP) where T : Lifebar
    {
        T lifebar = Instantiate(Resources.Load<GameObject>(path)).AddComponent<T>();
        lifebar.Init(target, offset, maxHP);
        return lifebar;
    }

    protected virtual void Init(Transform target, Vector3 offset, int maxHP)
    {
        transform.SetParent(target, false);
        transform.localPosition = offset;
        mHP = mMaxHP = maxHP;
    }

    // The subclass moves mHP itself, after calling these.
    public virtual void Recover(int hp)
    {
    }

    public virtual void BeAttack(int atk)
    {
    }

    public abstract void Show();

    public abstract void Hide();

    public abstract void ShowEmoji(string spriteName);
}
