// Stand-in for Unity's PlayerPrefs, not Unity's code: values are kept in memory, read from PlayerPrefs.txt
// in the current folder at first use and written back when the game quits.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        // One line a key: "i" or "s" for int or string, the key and the value, split by tabs.
        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FileName))
                        foreach (var line in File.ReadAllLines(FileName))
                        {
                            string[] parts = line.Split(new[] { '\t' }, 3);
                            values[parts[1]] = parts[0] == "i" ? (object)int.Parse(parts[2]) : parts[2];
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(pair => (pair.Value is int ? "i\t" : "s\t") + pair.Key + "\t" + pair.Value));
        }
    }
}
