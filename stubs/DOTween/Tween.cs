// Stand-in for DOTween's Tween. The stand-in engine runs no frames, so every tween here has
// reached its end value when it is made.
namespace DG.Tweening
{
    public abstract class Tween
    {
    }
}
