// Stand-in for DOTween's Ease: the curves the game's scripts name.
namespace DG.Tweening
{
    public enum Ease
    {
        InBack,
        OutBack
    }
}
