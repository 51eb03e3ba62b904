// Stand-in for Unity's PlayerPrefs: ints and strings, kept in a file in Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Store
        {
            /// <summary>
            /// Ints and strings sit in separate dictionaries, so one key can hold both; in Unity a
            /// key holds one value, and setting it with another type replaces it.
            /// </summary>
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        private static Store store;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        /// <summary>
        /// Drops what is in memory; the next use reads the file again.
        /// </summary>
        internal static void Reload()
        {
            store = null;
        }

        public static bool HasKey(string key)
        {
            return Data.Ints.ContainsKey(key) || Data.Strings.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Data.Ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.Ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Data.Strings[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.Strings.TryGetValue(key, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// Written on Save and when the program quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
        }
    }
}
