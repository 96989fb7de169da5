// Stand-in for Unity's services (UnityEngine): Debug (to the console), PlayerPrefs (in memory, kept
// in a plain text file), Resources (a blank sprite for a sprite path), Input (mouse button 0, set by
// the host) and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled) Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            if (unityLogger.logEnabled) Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            if (unityLogger.logEnabled) Console.Error.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Saved values, read from the file at first use and written to it on Save; one line a key:
    /// key, type and value separated by tabs.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_Values;

        /// <summary>Where the values are kept; the tests point it at a file of their own.</summary>
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, object>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length != 3) continue;
                            string key = Unescape(parts[0]);
                            string value = Unescape(parts[2]);
                            switch (parts[1])
                            {
                                case "int": s_Values[key] = int.Parse(value); break;
                                case "float": s_Values[key] = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
                                default: s_Values[key] = value; break;
                            }
                        }
                    }
                }
                return s_Values;
            }
        }

        /// <summary>Forgets what is in memory, so the next use reads the file again (a new launch).</summary>
        public static void Unload()
        {
            s_Values = null;
        }

        /// <summary>
        /// Nothing reaches the file unless this is called, while Unity also saves on its own when
        /// the application quits.
        /// </summary>
        public static void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "int" : (pair.Value is float ? "float" : "string");
                string value = pair.Value is float ? ((float)pair.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : pair.Value.ToString();
                text.Append(Escape(pair.Key)).Append('\t').Append(type).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(path, text.ToString(), Encoding.UTF8);
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        }

        private static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    b.Append(s[i] == 't' ? '\t' : (s[i] == 'n' ? '\n' : s[i]));
                }
                else
                {
                    b.Append(s[i]);
                }
            }
            return b.ToString();
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }
    }

    public static class Resources
    {
        /// <summary>A blank sprite named after the path when a sprite is asked for; nothing else ships.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(Sprite))
            {
                return new Sprite { name = path };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }
    }

    /// <summary>Mouse button 0 and its position, set by the host before each frame.</summary>
    public static class Input
    {
        private static bool s_Pressed;
        private static bool s_WasPressed;
        private static bool s_Down;
        private static bool s_Up;
        private static Vector3 s_Position;

        public static void SetMouse(bool pressed, Vector2 position)
        {
            s_Pressed = pressed;
            s_Position = position;
        }

        internal static void BeginFrame()
        {
            s_Down = s_Pressed && !s_WasPressed;
            s_Up = !s_Pressed && s_WasPressed;
            s_WasPressed = s_Pressed;
        }

        public static Vector3 mousePosition { get { return s_Position; } }
        /// <summary>
        /// Buttons 1 and 2 never read as pressed here, while in Unity they report the right and
        /// middle mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && s_Pressed; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}
