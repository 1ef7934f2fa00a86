// Stand-in for the Unity engine (not Unity itself): PlayerPrefs, kept in a plain file
// (PlayerPrefs.txt in Application.persistentDataPath, one "kind key=value" a line), written by Save
// and when the run quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Nothing shown here throws this, since the stub has no storage limit, while Unity throws it
    /// when a value would exceed the storage allotted to preferences.
    /// </summary>
    public class PlayerPrefsException : Exception
    {
        public PlayerPrefsException(string error) : base(error) { }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_Values;
        private static string s_LoadedFrom;

        /// <summary>The file the values live in (set by the player; defaults to persistentDataPath/PlayerPrefs.txt).</summary>
        public static string FilePath;

        private static string PathNow { get { return FilePath ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        /// <summary>
        /// Changing FilePath makes the next access load the new file and drop any values not yet
        /// saved, whereas Unity keeps one store per application.
        /// </summary>
        private static Dictionary<string, object> Values
        {
            get
            {
                string path = PathNow;
                if (s_Values == null || s_LoadedFrom != path) Load(path);
                return s_Values;
            }
        }

        private static void Load(string path)
        {
            s_Values = new Dictionary<string, object>();
            s_LoadedFrom = path;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Length < 3) continue;
                int eq = line.IndexOf('=');
                if (eq < 2) continue;
                char kind = line[0];
                string key = Unescape(line.Substring(2, eq - 2));
                string value = line.Substring(eq + 1);
                switch (kind)
                {
                    case 'i': s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case 'f': s_Values[key] = float.Parse(value, CultureInfo.InvariantCulture); break;
                    case 's': s_Values[key] = Unescape(value); break;
                }
            }
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e"); }
        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
            }
            return sb.ToString();
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var p in Values)
            {
                if (p.Value is int i) sb.Append("i ").Append(Escape(p.Key)).Append('=').Append(i.ToString(CultureInfo.InvariantCulture));
                else if (p.Value is float f) sb.Append("f ").Append(Escape(p.Key)).Append('=').Append(f.ToString("R", CultureInfo.InvariantCulture));
                else sb.Append("s ").Append(Escape(p.Key)).Append('=').Append(Escape((string)p.Value));
                sb.Append('\n');
            }
            string path = PathNow;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        // Forgets what is in memory, so the next read loads the file again.
        internal static void Forget() { s_Values = null; }
    }
}
