// Stand-in for DOTween's Tweener: a tween of one value, already finished (see Tween).
namespace DG.Tweening
{
    public class Tweener : Tween
    {
    }
}
