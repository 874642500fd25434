// Stand-in for Unity's UI GridLayoutGroup. Nothing is laid out here.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : Component
    {
    }
}
