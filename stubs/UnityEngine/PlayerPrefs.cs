// Stand-in of Unity's PlayerPrefs (not Unity's code): kept in memory, thread-safe; cleared by EngineLoop.Reset.
using System.Collections.Generic;

namespace UnityEngine
{
    public class PlayerPrefsException : System.Exception { public PlayerPrefsException(string m) : base(m) { } }

    public sealed class PlayerPrefs
    {
        private static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        private static T Get<T>(string key, T def) { lock (store) return store.TryGetValue(key, out var v) && v is T t ? t : def; }
        private static void Set(string key, object v) { lock (store) store[key] = v; }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static bool HasKey(string key) { lock (store) return store.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (store) store.Remove(key); }
        public static void DeleteAll() { lock (store) store.Clear(); }
        /// <summary>
        /// This does nothing in this stub, since the store lives only in memory; Unity's Save
        /// writes the preferences to disk.
        /// </summary>
        public static void Save() { }
    }
}
