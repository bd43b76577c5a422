// Stands in for the UI module of DG.Tweening: the tween shortcuts on Image and Text.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class UIShortcutExtensions
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            Color start = target.color;
            return new Tweener(target, duration, p =>
                target.color = new Color(start.r, start.g, start.b, start.a + (endValue - start.a) * p));
        }

        public static Tweener DOColor(this Text target, Color endValue, float duration)
        {
            Color start = target.color;
            return new Tweener(target, duration, p => target.color = new Color(
                start.r + (endValue.r - start.r) * p,
                start.g + (endValue.g - start.g) * p,
                start.b + (endValue.b - start.b) * p,
                start.a + (endValue.a - start.a) * p));
        }
    }
}
