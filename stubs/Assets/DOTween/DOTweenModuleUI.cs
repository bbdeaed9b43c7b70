// Stands in for DOTween's UI module: colour and fade tweens of a UI Image.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            // The start colour is read now; DOTween reads it when the tween first starts.
            Color start = target.color;
            return DOTween.Add(new Tweener(target, duration, p =>
            {
                target.color = Color.Lerp(start, endValue, p);
            }));
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float start = target.color.a;
            return DOTween.Add(new Tweener(target, duration, p =>
            {
                Color c = target.color;
                c.a = start + (endValue - start) * p;
                target.color = c;
            }));
        }
    }
}
