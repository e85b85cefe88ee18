// Stand-in for UnityEngine.PlayerPrefs, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static string GetString(string key) => _values.TryGetValue(key, out var value) && value is string s ? s : "";
        public static void SetString(string key, string value) => _values[key] = value;
        public static int GetInt(string key, int defaultValue) => _values.TryGetValue(key, out var value) && value is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => _values[key] = value;
        public static void DeleteAll() => _values.Clear();
    }
}
