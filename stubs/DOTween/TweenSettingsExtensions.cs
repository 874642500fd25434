// Stand-in for DOTween's tween settings. A tween here is finished when it is made (see Tween), so
// its ease curve has nothing left to shape.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            return tween;
        }
    }
}
