// Stand-in for the DOTween tween library: the settings calls, each returning the tween so chains work in any order.
namespace DG.Tweening
{
    /// <summary>Settings for a tween, set before or after it has started.</summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>Sets the easing curve.</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>Sets how many times it plays (-1 = forever) and how each loop starts.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>Sets what to call when the tween finishes (not when it is killed).</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>true = advanced by unscaled time, false = by scaled time.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>Waits this many seconds before reading the start value and moving.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delayLeft = delay;
            return t;
        }
    }
}
