// Stand-in for Unity's CanvasGroup: the alpha of a UI object and its children.
namespace UnityEngine
{
    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}
