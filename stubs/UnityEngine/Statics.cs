// Stand-in of the Unity engine (UnityEngine): Time, Input, KeyCode, PlayerPrefs, Debug, Application,
// AsyncOperation, WaitForSeconds, WWW and the script attributes, as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => Engine.FrameTime * timeScale;
    }

    public enum KeyCode { A, B, H, P, R, T }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    // Saved values. As the engine does, they outlast a run: they are kept, each with its type, in the file that
    // the environment variable PREFS_FILE names; unset, nothing is kept.
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        static string file => Environment.GetEnvironmentVariable("PREFS_FILE");

        // Reads the saved values anew, at the start of a run.
        internal static void Load()
        {
            values.Clear();
            if (file == null || !File.Exists(file)) return;
            foreach (var v in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)))
            {
                values[v.Key] = Convert.ChangeType(v.Value[1], Type.GetType(v.Value[0]), CultureInfo.InvariantCulture);
            }
        }

        public static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values.ToDictionary(v => v.Key, v => new[] { v.Value.GetType().FullName, Convert.ToString(v.Value, CultureInfo.InvariantCulture) })));
        }

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.LoadedScene;

        public static void LoadLevel(string name) => Engine.LoadAtEndOfFrame(Engine.SceneIndex(name));
        public static void LoadLevel(int index) => Engine.LoadAtEndOfFrame(index);
        public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadAsync(Engine.SceneIndex(name));
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => Engine.QuitRequested = true;
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // The web is a folder of this machine, named by the environment variable WWW_ROOT: a download reads the
    // file of the url's file name from there.
    public class WWW
    {
        public string text = "";
        public string error;

        public WWW(string url)
        {
            string root = Environment.GetEnvironmentVariable("WWW_ROOT");
            string file = root == null ? null : Path.Combine(root, Path.GetFileName(new Uri(url).AbsolutePath));
            if (file != null && File.Exists(file)) text = File.ReadAllText(file);
            else error = "404 Not Found: " + (file ?? "WWW_ROOT is not set");
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
