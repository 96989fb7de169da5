// Stand-in for the DOTween tween library: only the calls the game makes; values really move.
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Called when a tween finishes.</summary>
    public delegate void TweenCallback();

    /// <summary>Easing curves the game uses (OutQuad is the default, as in the library).</summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        InBack,
        OutBack,
        OutQuart
    }

    /// <summary>How a looping tween starts its next loop.</summary>
    public enum LoopType
    {
        /// <summary>Jumps back to the start value.</summary>
        Restart,
        /// <summary>Plays backwards, then forwards, and so on.</summary>
        Yoyo
    }

    /// <summary>A running animation; stepped by DOTween.Step until it finishes or is killed.</summary>
    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal float delayLeft;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool isIndependentUpdate;
        internal TweenCallback onComplete;
        internal bool killed;

        private readonly Action begin;
        private readonly Action<float> apply;
        private bool started;
        private float elapsed;
        private int loopsDone;

        /// <summary>begin reads the start value; apply writes the value at a curve position (0 start, 1 end).</summary>
        internal Tween(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        /// <summary>Stops the tween where it is; OnComplete is not called.</summary>
        public void Kill()
        {
            killed = true;
        }

        /// <summary>Advances the tween by its share of the frame's time.</summary>
        internal void Step(float deltaTime, float unscaledDeltaTime)
        {
            if (killed)
            {
                return;
            }
            if (target == null)
            {
                killed = true;
                return;
            }

            float time = isIndependentUpdate ? unscaledDeltaTime : deltaTime;
            if (delayLeft > 0f)
            {
                if (time < delayLeft)
                {
                    delayLeft -= time;
                    return;
                }
                time -= delayLeft;
                delayLeft = 0f;
            }

            if (!started)
            {
                started = true;
                begin();
            }

            elapsed += time;
            while (elapsed >= duration)
            {
                loopsDone++;
                if (duration <= 0f || (loops >= 0 && loopsDone >= loops))
                {
                    Finish();
                    return;
                }
                elapsed -= duration;
            }

            float t = elapsed / duration;
            bool backwards = loopType == LoopType.Yoyo && loopsDone % 2 == 1;
            apply(Evaluate(ease, backwards ? 1f - t : t));
        }

        /// <summary>Writes the final value, ends the tween and calls OnComplete.</summary>
        private void Finish()
        {
            bool endsAtStart = loopType == LoopType.Yoyo && loops > 1 && loops % 2 == 0;
            apply(endsAtStart ? 0f : 1f);
            killed = true;
            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>The eased position for a time fraction t in 0..1.</summary>
        internal static float Evaluate(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InBack:
                    return t * t * ((s + 1f) * t - s);
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                case Ease.OutQuart:
                    float u = 1f - t;
                    return 1f - u * u * u * u;
                default:
                    return 1f - (1f - t) * (1f - t);
            }
        }
    }

    /// <summary>A tween that moves one value of one target.</summary>
    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
            : base(target, duration, begin, apply)
        {
        }
    }
}
