// Stand-in for Unity's static services: PlayerPrefs, Application, Debug, Random, Time, GUI,
// Screen, Input, SystemInfo, QualitySettings, and WWW without any network.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>Kept in memory; when UNITY_PREFS_FILE names a file, loaded from it and written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string File { get { return Environment.GetEnvironmentVariable("UNITY_PREFS_FILE"); } }

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(File) && System.IO.File.Exists(File))
                values = JsonConvert.DeserializeObject<Dictionary<string, object>>(System.IO.File.ReadAllText(File));
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (!string.IsNullOrEmpty(File)) System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(values));
        }

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && (v is long || v is int) ? Convert.ToInt32(v) : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && (v is double || v is float) ? Convert.ToSingle(v) : 0f; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { Set(key, (long)value); }
        public static void SetFloat(string key, float value) { Set(key, (double)value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>The level's name is set now; the old level's objects go at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.pendingLevel = name;
        }
        public static void OpenURL(string url) { UnityHost.OpenedUrls.Add(url); }
        public static void Quit() { UnityHost.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            UnityHost.Logs.Add(text);
            Console.WriteLine(text);
        }
        internal static void LogError(object message) { Log("Error: " + message); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1, so every run draws the same numbers, unlike Unity, which seeds from the
        /// system at startup.
        /// </summary>
        static System.Random rng = new System.Random(1);
        internal static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// NextDouble stays below 1, so max is never returned, unlike Unity, whose float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class GUI
    {
        internal static readonly HashSet<string> clicked = new HashSet<string>();
        public static void Label(Rect position, string text) { UnityHost.Labels.Add(text); }
        public static bool Button(Rect position, string text) { return clicked.Contains(text); }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1280, unlike Unity, which gives the current window width in pixels.
        /// </summary>
        public static int width { get { return 1280; } }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed string, unlike Unity, which reads an identifier of the device it runs on.
        /// </summary>
        public static string deviceUniqueIdentifier { get; internal set; } = "a1b2c3d4e5f60718";
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>No network here: every request is done at once with an error.</summary>
    public class WWW
    {
        public WWW(string url) { this.url = url; }
        public readonly string url;
        public string error { get { return "Cannot reach " + url + ": no network"; } }
        public string text { get { return ""; } }
        public Texture2D texture { get { return null; } }
    }
}
