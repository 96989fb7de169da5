// Stand-in for the DOTween tween library: the DO* shortcuts the game calls.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Tweens on transforms and UI graphics.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>Tweens localScale to the same value on all three axes.</summary>
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            Vector3 end = new Vector3(endValue, endValue, endValue);
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.localScale,
                p => target.localScale = Lerp(start, end, p)));
        }

        /// <summary>Tweens localPosition.y.</summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.localPosition.y,
                p =>
                {
                    Vector3 position = target.localPosition;
                    position.y = Lerp(start, endValue, p);
                    target.localPosition = position;
                }));
        }

        /// <summary>Tweens the image's color.</summary>
        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color start = endValue;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.color,
                p => target.color = Lerp(start, endValue, p)));
        }

        /// <summary>Tweens the alpha of the text's color.</summary>
        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.color.a,
                p =>
                {
                    Color color = target.color;
                    color.a = Lerp(start, endValue, p);
                    target.color = color;
                }));
        }

        /// <summary>Tweens anchoredPosition.</summary>
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 start = Vector2.zero;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.anchoredPosition,
                p => target.anchoredPosition = new Vector2(Lerp(start.x, endValue.x, p), Lerp(start.y, endValue.y, p))));
        }

        /// <summary>Tweens anchoredPosition.x; snapping rounds it to whole units.</summary>
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.anchoredPosition.x,
                p =>
                {
                    Vector2 position = target.anchoredPosition;
                    position.x = Snap(Lerp(start, endValue, p), snapping);
                    target.anchoredPosition = position;
                }));
        }

        /// <summary>Tweens anchoredPosition.y; snapping rounds it to whole units.</summary>
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(target, duration,
                () => start = target.anchoredPosition.y,
                p =>
                {
                    Vector2 position = target.anchoredPosition;
                    position.y = Snap(Lerp(start, endValue, p), snapping);
                    target.anchoredPosition = position;
                }));
        }

        /// <summary>From a to b by p, not clamped (curves may overshoot); exactly b at p = 1.</summary>
        private static float Lerp(float a, float b, float p)
        {
            return p == 1f ? b : a + (b - a) * p;
        }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float p)
        {
            return new Vector3(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p), Lerp(a.z, b.z, p));
        }

        private static Color Lerp(Color a, Color b, float p)
        {
            return new Color(Lerp(a.r, b.r, p), Lerp(a.g, b.g, p), Lerp(a.b, b.b, p), Lerp(a.a, b.a, p));
        }

        private static float Snap(float value, bool snapping)
        {
            return snapping ? (float)System.Math.Round(value) : value;
        }
    }
}
