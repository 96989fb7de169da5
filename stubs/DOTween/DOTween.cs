// Stand-in for the DOTween tween library: the list of live tweens, stepped once a frame by the engine stand-in.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace DG.Tweening
{
    /// <summary>Keeps and advances every live tween.</summary>
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// Advances all live tweens; tweens made during this step start on the next one.
        /// A callback that throws does not hold up the other tweens; its exception is thrown at the end.
        /// </summary>
        public static void Step(float deltaTime, float unscaledDeltaTime)
        {
            List<Tween> current = new List<Tween>(tweens);
            List<Exception> errors = new List<Exception>();
            foreach (Tween tween in current)
            {
                try
                {
                    tween.Step(deltaTime, unscaledDeltaTime);
                }
                catch (Exception e)
                {
                    tween.killed = true;
                    errors.Add(e);
                }
            }
            tweens.RemoveAll(t => t.killed);
            if (errors.Count == 1)
            {
                ExceptionDispatchInfo.Throw(errors[0]);
            }
            if (errors.Count > 1)
            {
                throw new AggregateException(errors);
            }
        }

        /// <summary>Drops all tweens without calling anything.</summary>
        public static void Clear()
        {
            foreach (Tween tween in tweens)
            {
                tween.killed = true;
            }
            tweens.Clear();
        }

        /// <summary>Adds a new tween to be stepped from the next step on.</summary>
        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }
    }
}
