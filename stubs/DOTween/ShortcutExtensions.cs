// Stand-in for DOTween's shortcuts. The stand-in engine runs no frames, so a tween sets its end
// value at once and the duration goes unused; DOKill then has nothing left to stop.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            target.alpha = endValue;
            return new Tweener();
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            Color color = target.color;
            color.a = endValue;
            target.color = color;
            return new Tweener();
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            target.localScale = new Vector3(endValue, endValue, endValue);
            return new Tweener();
        }

        public static void DOKill(this Component target)
        {
        }
    }
}
