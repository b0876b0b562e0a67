// Stand-in for the Unity engine: PlayerPrefs, kept in one file in the folder that the setting GAME_DATA names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static bool dirty;

        static string FilePath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tankgame");
                Directory.CreateDirectory(dir);
                return Path.Combine(dir, "playerprefs.json");
            }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    string path = FilePath;
                    values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string v;
            int i;
            // A stored string that parses as a number is read as an int in this stub, while Unity
            // keeps ints and strings apart, so GetInt on a key set by SetString gives the default
            // there.
            return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetString(string key, string value) { Set(key, value); }

        static void Set(string key, string value)
        {
            Values[key] = value;
            dirty = true;
        }

        public static void Save()
        {
            dirty = true;
            Flush();
        }

        internal static void Flush()
        {
            if (!dirty || values == null) return;
            // Prefs go to one JSON file here, unlike Unity, which keeps them in the platform's own
            // store, such as the registry on Windows.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            dirty = false;
        }

        // The next read loads the file again, as a new start of the game would.
        internal static void Unload()
        {
            Flush();
            values = null;
        }
    }
}
