// Stand-in for Unity's PlayerPrefs: the values live in one file per simulated device, named by
// FilePath (the setting SCHAFKOPF_PREFS), or only in memory when no file is named.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;
        private static string _filePath = Environment.GetEnvironmentVariable("SCHAFKOPF_PREFS");

        public static string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; _values = null; }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, object>();
                if (_filePath != null && File.Exists(_filePath))
                {
                    foreach (var line in File.ReadAllLines(_filePath))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        var key = Unescape(parts[1]);
                        var value = Unescape(parts[2]);
                        _values[key] = parts[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
                            : parts[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
                    }
                }
                return _values;
            }
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        private static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (var i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                var c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            if (_filePath == null) return;
            // Each Set rewrites the whole file at once, while Unity keeps changes in memory until
            // Save or quit.
            File.WriteAllLines(_filePath, Values.Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Escape(kv.Key) + "\t" +
                Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }

        private static T Get<T>(string key, T defaultValue)
        {
            return Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
    }
}
