// Stand-in for Unity's static services (Application, Screen, Time, Input, PlayerPrefs, Resources,
// Debug, GUILayout) and its yield instructions, written from the scripts' calls; not Unity's code.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string persistentDataPath { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>Switches at the end of the frame; an unknown name logs an error and stays.</summary>
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadLevelAsync(name); }
        public static void Quit() { Engine.quit = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    /// <summary>Reaches progress 0.9 at the end of its first frame; the scene switches once allowSceneActivation is set.</summary>
    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Time
    {
        internal static double now;
        /// <summary>One frame at targetFrameRate, 60 when unset.</summary>
        public static float deltaTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); } }
        public static float time { get { return (float)now; } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        static ScreenOrientation current;
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;

        /// <summary>Each change is logged, since nothing else shows it.</summary>
        public static ScreenOrientation orientation
        {
            get { return current; }
            set { if (value != current) Debug.Log("Screen orientation: " + value); current = value; }
        }

        internal static void Reset()
        {
            current = ScreenOrientation.LandscapeLeft;
            sleepTimeout = 0;
            autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = false;
        }
    }

    /// <summary>Input of the current frame, as the host set it; a key is down in the frame it is pressed and held in that and the later frames the host holds it.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
        public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key) || Engine.heldKeys.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
        public static int touchCount { get { return Engine.touches.Count; } }
        public static Touch GetTouch(int index) { return Engine.touches[index]; }
    }

    /// <summary>Kept in PlayerPrefs.json in persistentDataPath, written on each change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
            {
                string text = pair.Value.Substring(2);
                values[pair.Key] = pair.Value[0] == 'f' ? float.Parse(text, CultureInfo.InvariantCulture)
                    : pair.Value[0] == 'i' ? int.Parse(text, CultureInfo.InvariantCulture) : (object)text;
            }
        }

        static void Save()
        {
            var text = values.ToDictionary(p => p.Key, p => (p.Value is float ? "f:" : p.Value is int ? "i:" : "s:")
                + System.Convert.ToString(p.Value, CultureInfo.InvariantCulture));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(text));
        }

        static void Set(string key, object value) { values[key] = value; Save(); }

        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (values.Remove(key)) Save(); }
    }

    public static class Resources
    {
        /// <summary>What the host registered under that name, else null.</summary>
        public static Object Load(string path) { return Engine.Resource(path); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.log.WriteLine(message); }
        public static void LogWarning(object message) { Engine.log.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Engine.log.WriteLine("Error: " + message); }
    }

    public class GUILayoutOption { }

    public static class GUILayout
    {
        /// <summary>True in the frame the host pressed the button with this text.</summary>
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            if (Engine.guiPressed != text) return false;
            Engine.guiPressed = null;
            return true;
        }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }
}
