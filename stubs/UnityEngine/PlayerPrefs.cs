// Stand-in for the game engine (the engine is not here): saved settings, kept in a text file (one
// "key<TAB>type<TAB>value" a line) that Save writes, so that values last from one run to the next.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values => values ??= !File.Exists(file) ? new Dictionary<string, object>()
            : File.ReadAllLines(file).Select(l => l.Split('\t', 3)).ToDictionary(p => p[0], p => Parse(p[1], p[2]));

        static object Parse(string type, string text) => type == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
            : type == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;

        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() { Values.Clear(); }

        /// <summary>
        /// Only Save writes the file; Unity also writes prefs when the application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t"
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }
}
