// Stand-in for the Unity engine (UnityEngine): plain behaviour the game's scripts rely on; not Unity's code.
// PlayerPrefs kept in a text file, one "type<TAB>key<TAB>value" line per key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string explicitPath;
        static string loadedPath;
        static Dictionary<string, object> values;

        /// <summary>
        /// Unity has no such property and keeps prefs in a per-platform store such as the Windows
        /// registry; here they live in a text file at the set path, else at PLAYERPREFS_PATH, else
        /// under local application data.
        /// </summary>
        public static string FilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(explicitPath)) return explicitPath;
                string env = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
                if (!string.IsNullOrEmpty(env)) return env;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "cricket-game", "playerprefs.txt");
            }
            set { explicitPath = value; }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key) is int v ? v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key) is float v ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key) is string v ? v : defaultValue; }

        /// <summary>
        /// Each Set, DeleteKey and DeleteAll writes the file at once here, unlike Unity, which
        /// keeps changes in memory until Save or application quit.
        /// </summary>
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static bool HasKey(string key) { return Values.ContainsKey(key ?? ""); }
        public static void DeleteKey(string key) { if (Values.Remove(key ?? "")) Write(); }
        public static void DeleteAll() { if (Values.Count > 0) { Values.Clear(); Write(); } }
        public static void Save() { Write(); }

        // Drops the in-memory copy so the next use reloads from FilePath.
        internal static void Forget() { values = null; loadedPath = null; }

        static object Get(string key) { return Values.TryGetValue(key ?? "", out object v) ? v : null; }

        static void Set(string key, object value)
        {
            key = key ?? "";
            if (Values.TryGetValue(key, out object old) && old.GetType() == value.GetType() && old.Equals(value)) return;
            Values[key] = value;
            Write();
        }

        static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || loadedPath != path) Load(path);
                return values;
            }
        }

        static void Load(string path)
        {
            values = new Dictionary<string, object>();
            loadedPath = path;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]), raw = Unescape(parts[2]);
                if (parts[0] == "i" && int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) values[key] = i;
                else if (parts[0] == "f" && float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) values[key] = f;
                else if (parts[0] == "s") values[key] = raw;
            }
        }

        static void Write()
        {
            string path = FilePath;
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string text = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
            }
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                File.WriteAllText(path, sb.ToString());
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Debug.LogError("PlayerPrefs: cannot write " + path + ": " + e.Message);
            }
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 >= s.Length) { sb.Append(c); continue; }
                char n = s[++i];
                sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
            }
            return sb.ToString();
        }
    }
}
