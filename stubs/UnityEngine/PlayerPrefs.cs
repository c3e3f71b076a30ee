// Stand-in for UnityEngine's PlayerPrefs (Unity can't be had here): typed values kept in a text file between
// runs, one "type key=value" a line, escaped so that any string round-trips.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        /// <summary>
        /// Preferences live in this text file, unlike Unity, which keeps them in a per-platform
        /// store such as the registry on Windows.
        /// </summary>
        public static string FilePath { get; set; } = "playerprefs.txt";

        // Loaded on first use, and again when FilePath changes.
        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath) Load();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }

        /// <summary>
        /// Changes reach the file only when Save is called, unlike Unity, which also writes
        /// preferences to disk when the application quits.
        /// </summary>
        public static void Save()
        {
            var text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                char type = pair.Value is int ? 'i' : pair.Value is float ? 'f' : 's';
                string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                text.Append(type).Append(' ').Append(Escape(pair.Key)).Append('=').Append(Escape(value)).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, text.ToString());
        }

        // Forgets what is in memory: the next use reads the file again (a new run of the app).
        internal static void Unload() { values = null; }

        static void Load()
        {
            loadedFrom = FilePath;
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllText(FilePath).Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (line.Length < 2 || eq < 2) continue;
                string key = Unescape(line.Substring(2, eq - 2)), value = Unescape(line.Substring(eq + 1));
                if (line[0] == 'i') values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                else if (line[0] == 'f') values[key] = float.Parse(value, CultureInfo.InvariantCulture);
                else values[key] = value;
            }
        }

        // Everything but printable ASCII, '\' and '=' becomes \uXXXX.
        static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
                if (c < ' ' || c > '~' || c == '\\' || c == '=') sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            return sb.ToString();
        }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
                if (s[i] == '\\') { sb.Append((char)Convert.ToInt32(s.Substring(i + 2, 4), 16)); i += 5; }
                else sb.Append(s[i]);
            return sb.ToString();
        }
    }
}
