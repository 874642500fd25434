// Stand-in for Unity's MonoBehaviour, the base of the game's scripts. It runs no frames.
namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
    }
}
