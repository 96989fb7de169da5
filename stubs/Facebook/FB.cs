// Stand-in for the Facebook SDK: app events are printed, not sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Facebook.Unity
{
    /// <summary>Facebook app events (here: printed).</summary>
    public static class FB
    {
        /// <summary>Prints the event, its value and its parameters (sorted by key) as they are now.</summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            StringBuilder line = new StringBuilder("[facebook] event " + logEvent);
            if (valueToSum.HasValue)
            {
                line.Append(" value=" + valueToSum.Value.ToString(CultureInfo.InvariantCulture));
            }
            if (parameters != null)
            {
                List<string> keys = new List<string>(parameters.Keys);
                keys.Sort(string.CompareOrdinal);
                foreach (string key in keys)
                {
                    line.Append(" " + key + "=" + Convert.ToString(parameters[key], CultureInfo.InvariantCulture));
                }
            }
            Console.WriteLine(line.ToString());
        }
    }
}
