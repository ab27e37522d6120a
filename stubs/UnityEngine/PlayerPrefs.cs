// Stands in for the Unity engine's PlayerPrefs: keys with int or string values, kept in
// memory and written by Save() to <Application.persistentDataPath>/
// PlayerPrefs.txt, one "type<TAB>key<TAB>value" line a key (key and string values base64-encoded).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which keeps prefs in a platform store such as the registry or a plist and also
    /// writes them when the player quits, this stub writes a text file under the data folder only
    /// on Save(). It also reloads its values whenever that folder changes.
    /// </summary>
    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        // The values of the file under the current data folder (read again when the folder changes).
        static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (values != null && loadedFrom == path)
                    return values;
                values = new Dictionary<string, object>();
                loadedFrom = path;
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length != 3)
                            continue;
                        string key = Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
                        if (parts[0] == "i")
                            values[key] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                        else
                            values[key] = Encoding.UTF8.GetString(Convert.FromBase64String(parts[2]));
                    }
                }
                return values;
            }
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> p in Values)
            {
                string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(p.Key));
                if (p.Value is int)
                    sb.Append("i\t").Append(key).Append('\t').Append(((int)p.Value).ToString(CultureInfo.InvariantCulture));
                else
                    sb.Append("s\t").Append(key).Append('\t').Append(Convert.ToBase64String(Encoding.UTF8.GetBytes((string)p.Value)));
                sb.Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
        }
    }
}
