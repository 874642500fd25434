// Stand-in for Unity's CanvasRenderer. Nothing is drawn here.
namespace UnityEngine
{
    public class CanvasRenderer : Component
    {
    }
}
