using System.Collections.Generic;
using MEC;
using UnityEngine;

namespace BraraNex
{
    /// <summary>
    /// Game-wide helpers.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Runs the game at timeScale for the given real seconds, then puts back the scale it had.
        /// </summary>
        public static void SlowTimeForSeconds(float seconds, float timeScale)
        {
            float normalTimeScale = Time.timeScale;
            Time.timeScale = timeScale;
            Timing.RunCoroutine(RestoreTimeScale(Time.realtimeSinceStartup + seconds, normalTimeScale));
        }

        /// <summary>
        /// Waits on real time, so the slowed (or stopped) game time does not stretch the wait.
        /// </summary>
        private static IEnumerator<float> RestoreTimeScale(float endTime, float normalTimeScale)
        {
            while (Time.realtimeSinceStartup < endTime)
            {
                yield return Timing.WaitForOneFrame;
            }
            Time.timeScale = normalTimeScale;
        }
    }
}
