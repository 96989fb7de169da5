// Stand-in for the MEC (More Effective Coroutines) library: only the calls the game makes; stepped once a frame by the engine stand-in.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace MEC
{
    /// <summary>Names one started coroutine.</summary>
    public struct CoroutineHandle
    {
        private readonly int id;

        internal CoroutineHandle(int id)
        {
            this.id = id;
        }

        /// <summary>True for a handle returned by RunCoroutine.</summary>
        public bool IsValid
        {
            get { return id > 0; }
        }
    }

    /// <summary>Runs coroutines that yield the local time at which to resume.</summary>
    public static class Timing
    {
        /// <summary>Yield this to resume on the next frame.</summary>
        public const float WaitForOneFrame = float.NegativeInfinity;

        private class Routine
        {
            public IEnumerator<float> body;
            public string tag;
            public float resumeAt;
            public bool done;
        }

        private static readonly List<Routine> routines = new List<Routine>();
        private static int lastId;

        /// <summary>Scaled time, advanced by Step.</summary>
        public static float LocalTime { get; private set; }

        /// <summary>Returns the local time at which to resume, this many seconds from now.</summary>
        public static float WaitForSeconds(float seconds)
        {
            return LocalTime + seconds;
        }

        /// <summary>Starts a coroutine; it runs to its first yield at once.</summary>
        public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine)
        {
            return RunCoroutine(coroutine, null);
        }

        /// <summary>Starts a coroutine under a tag that KillCoroutines can name.</summary>
        public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine, string tag)
        {
            lastId++;
            int id = lastId;
            Routine routine = new Routine();
            routine.body = coroutine;
            routine.tag = tag;
            routines.Add(routine);
            Resume(routine);
            return new CoroutineHandle(id);
        }

        /// <summary>Stops every coroutine with this tag; returns how many were stopped.</summary>
        public static int KillCoroutines(string tag)
        {
            int count = 0;
            foreach (Routine routine in routines)
            {
                if (!routine.done && tag != null && routine.tag == tag)
                {
                    routine.done = true;
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Advances LocalTime and resumes each coroutine whose time has come (at most once each).
        /// A coroutine that throws is dropped without holding up the others; its exception is thrown at the end.
        /// </summary>
        public static void Step(float deltaTime)
        {
            LocalTime += deltaTime;
            List<Routine> current = new List<Routine>(routines);
            List<Exception> errors = new List<Exception>();
            foreach (Routine routine in current)
            {
                if (!routine.done && routine.resumeAt <= LocalTime)
                {
                    try
                    {
                        Resume(routine);
                    }
                    catch (Exception e)
                    {
                        errors.Add(e);
                    }
                }
            }
            routines.RemoveAll(r => r.done);
            if (errors.Count == 1)
            {
                ExceptionDispatchInfo.Throw(errors[0]);
            }
            if (errors.Count > 1)
            {
                throw new AggregateException(errors);
            }
        }

        /// <summary>Drops all coroutines and sets LocalTime back to 0.</summary>
        public static void Clear()
        {
            foreach (Routine routine in routines)
            {
                routine.done = true;
            }
            routines.Clear();
            LocalTime = 0f;
        }

        /// <summary>Runs the coroutine to its next yield; one that throws is dropped and the exception goes on.</summary>
        private static void Resume(Routine routine)
        {
            bool more = false;
            try
            {
                more = routine.body.MoveNext();
            }
            finally
            {
                if (!more)
                {
                    routine.done = true;
                }
            }
            if (more)
            {
                routine.resumeAt = routine.body.Current;
            }
        }
    }
}
