// Stand-in for the game engine (UnityEngine): saved preferences, time, input, application, screen, log and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    // Kept in memory; Save writes them to a plain text file beside the program that the next run reads.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> prefs = Read();

        static Dictionary<string, object> Read() => !File.Exists(file) ? new Dictionary<string, object>() :
            File.ReadAllLines(file).Select(l => l.Split('\t', 3)).ToDictionary(p => p[0], p => p[1] == "i" ? int.Parse(p[2])
                : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2]);

        internal static void Load(bool wipeSaves)
        {
            if (wipeSaves)
                File.Delete(file);
            prefs = Read();
        }

        static T Get<T>(string key, T fallback) => prefs.TryGetValue(key, out var v) && v is T t ? t : fallback;
        public static int GetInt(string key) => Get(key, 0);
        public static float GetFloat(string key) => Get(key, 0f);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;

        public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "\t"
            + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly HashSet<int> buttons = new HashSet<int>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => buttons.Contains(button);

        internal static void Clear()
        {
            down.Clear();
            up.Clear();
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    // Scene files are not written: loading a level records its name and tells the live scripts.
    public static class Application
    {
        public static RuntimePlatform platform => Host.Platform;
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>
        /// Nothing is destroyed, and every behaviour gets 0 as the level index, unlike Unity, which
        /// replaces the scene's objects and passes the loaded level's index.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Debug.Log("Loaded level " + name);
            foreach (var b in Host.Behaviours())
                Host.Call(b, "OnLevelWasLoaded", 0);
        }

        /// <summary>
        /// Only sets a flag for the host; unlike a Unity player, the program does not close.
        /// </summary>
        public static void Quit() => Host.Quit = true;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720, unlike Unity, which reports the actual window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Log.Add(message?.ToString());
            Console.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogError(object message) => Log("Error: " + message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the line in the scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    // Reads Resources/<path>.json beside the program into a new object; null where there is none.
    public static class Resources
    {
        public static Object Load(string path) => Load<Object>(path);

        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
                return null;
            var loaded = JsonSerializer.Deserialize<T>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
            loaded.name = path;
            return loaded;
        }
    }
}
