// Stand-in for the publisher's analytics SDK: level and simple events are printed, not sent.
using System;

namespace SuGameSdk
{
    /// <summary>Analytics events (here: printed).</summary>
    public static class Agent
    {
        public static void startLevel(string level)
        {
            Console.WriteLine("[sdk] start level " + level);
        }

        public static void finishLevel(string level)
        {
            Console.WriteLine("[sdk] finish level " + level);
        }

        public static void failLevel(string level)
        {
            Console.WriteLine("[sdk] fail level " + level);
        }

        public static void sendSimpleEvent(string eventName)
        {
            Console.WriteLine("[sdk] event " + eventName);
        }
    }
}
