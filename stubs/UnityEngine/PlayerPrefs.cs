// Stand-in for UnityEngine.PlayerPrefs: kept in memory, and in the file PlayerPrefs.FilePath when the host sets one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        private static readonly object s_Lock = new object();
        private static string s_FilePath;

        // The file the preferences live in (read when set, written on every change); null = memory only.
        public static string FilePath
        {
            get { return s_FilePath; }
            set
            {
                lock (s_Lock)
                {
                    s_FilePath = value;
                    s_Values.Clear();
                    if (!string.IsNullOrEmpty(value) && File.Exists(value)) Read(value);
                }
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v = Get(key);
            return v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue)
        {
            object v = Get(key);
            return v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            lock (s_Lock) return key != null && s_Values.ContainsKey(key);
        }

        public static void Save()
        {
            lock (s_Lock) Write();
        }

        private static object Get(string key)
        {
            if (key == null) return null;
            lock (s_Lock)
            {
                object v;
                return s_Values.TryGetValue(key, out v) ? v : null;
            }
        }

        private static void Set(string key, object value)
        {
            lock (s_Lock)
            {
                s_Values[key] = value;
                // Each Set writes the whole file at once in this stub, while Unity keeps changes
                // in memory and writes them to disk on Save or when the application quits.
                Write();
            }
        }

        // File: one line per key: escaped key, TAB, i/s, TAB, escaped value.
        private static void Write()
        {
            if (string.IsNullOrEmpty(s_FilePath)) return;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in s_Values)
            {
                string type = kv.Value is int ? "i" : "s";
                string text = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(Escape(text)).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(s_FilePath));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            string tmp = s_FilePath + ".tmp";
            File.WriteAllText(tmp, sb.ToString(), new UTF8Encoding(false));
            File.Move(tmp, s_FilePath, true);
        }

        private static void Read(string path)
        {
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Length == 0) continue;
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string text = Unescape(parts[2]);
                s_Values[Unescape(parts[0])] = parts[1] == "i" ? int.Parse(text, CultureInfo.InvariantCulture) : (object)text;
            }
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        internal static void Reset()
        {
            lock (s_Lock)
            {
                s_FilePath = null;
                s_Values.Clear();
            }
        }
    }
}
