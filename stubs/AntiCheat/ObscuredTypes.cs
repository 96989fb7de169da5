// Stand-in for the Anti-Cheat Toolkit obscured types: plain values, no hiding; prefs kept through PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>An int (kept plain here).</summary>
    public struct ObscuredInt
    {
        private int value;

        public static implicit operator int(ObscuredInt obscured)
        {
            return obscured.value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            ObscuredInt obscured = new ObscuredInt();
            obscured.value = value;
            return obscured;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    /// <summary>A bool (kept plain here).</summary>
    public struct ObscuredBool
    {
        private bool value;

        public static implicit operator bool(ObscuredBool obscured)
        {
            return obscured.value;
        }

        public static implicit operator ObscuredBool(bool value)
        {
            ObscuredBool obscured = new ObscuredBool();
            obscured.value = value;
            return obscured;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    /// <summary>Saved values, kept in PlayerPrefs under the same key (a bool as 1 or 0).</summary>
    public static class ObscuredPrefs
    {
        public static int GetInt(string key, int defaultValue = 0)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static bool GetBool(string key, bool defaultValue = false)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        /// <summary>Writes PlayerPrefs to its file.</summary>
        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
