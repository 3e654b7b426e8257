// Stand-in for DOTween's shortcut tweens on UI objects (DOTween is not served by a registry).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(target, duration, () => { var from = target.alpha; return t => target.alpha = from + (endValue - from) * t; });
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.color.a;
                return t => { var c = target.color; c.a = from + (endValue - from) * t; target.color = c; };
            });
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return new Tweener(target, duration, () => { var from = target.color; return t => target.color = from + (endValue - from) * t; });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return new Tweener(target, duration, () => { var from = target.fillAmount; return t => target.fillAmount = from + (endValue - from) * t; });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(target, duration, () => { var from = target.anchoredPosition; return t => target.anchoredPosition = from + (endValue - from) * t; });
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.anchoredPosition.y;
                return t => { var p = target.anchoredPosition; p.y = from + (endValue - from) * t; target.anchoredPosition = p; };
            });
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(target, duration, () => { var from = target.sizeDelta; return t => target.sizeDelta = from + (endValue - from) * t; });
        }

        public static Tweener DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                var from = target.horizontalNormalizedPosition;
                return t => target.horizontalNormalizedPosition = from + (endValue - from) * t;
            });
        }

        /// <summary>Types endValue out letter by letter over the duration.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            // DOText here takes no rich-text or scramble arguments and simply cuts endValue to a
            // prefix; DOTween's own DOText has richTextEnabled on by default, which keeps
            // rich-text tags whole while the text is typed out.
            return new Tweener(target, duration, () => t => target.text = endValue.Substring(0, (int)(endValue.Length * t))).SetEase(Ease.Linear);
        }
    }
}
