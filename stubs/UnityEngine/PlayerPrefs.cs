// Stand-in for the engine's PlayerPrefs (headless): string/int values kept in
// <persistentDataPath>/playerprefs.txt, one "kind<TAB>key<TAB>value" line each (kind s or i; \t \n \\ escaped);
// loaded on first use, written on every Set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        private static readonly object sync = new object();
        private static Dictionary<string, object> values;

        /// <summary>
        /// Unity keeps PlayerPrefs in platform storage, such as the registry on Windows or a plist
        /// on macOS, not in a text file under persistentDataPath.
        /// </summary>
        private static string FilePath { get { return Application.persistentDataPath + "/playerprefs.txt"; } }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length != 3)
                            {
                                continue;
                            }
                            string key = Unescape(parts[1]);
                            string val = Unescape(parts[2]);
                            if (parts[0] == "i")
                            {
                                values[key] = int.Parse(val, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                values[key] = val;
                            }
                        }
                    }
                }
                return values;
            }
        }

        // Drops the loaded values so the next call reads the file again (used when the persistent folder changes).
        internal static void Reload()
        {
            lock (sync)
            {
                values = null;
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
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private static object Get(string key)
        {
            lock (sync)
            {
                object v;
                return Values.TryGetValue(key, out v) ? v : null;
            }
        }

        private static void Set(string key, object value)
        {
            lock (sync)
            {
                Values[key] = value;
                // Unity does not save on each Set. It writes PlayerPrefs to disk only on
                // PlayerPrefs.Save or when the application quits, whereas here the whole file is
                // rewritten after every change.
                Write();
            }
        }

        private static void Write()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string kind = kv.Value is int ? "i" : "s";
                string val = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(val)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            string v = Get(key) as string;
            return v ?? defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v = Get(key);
            return v is int ? (int)v : defaultValue;
        }
    }
}
