// Stand-in for the Unity engine (UnityEngine): time, input, the application and saved preferences,
// as Engine sets them each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Return = 13, Escape = 27 }

    public enum RuntimePlatform { LinuxPlayer = 13, Android = 11 }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Input
    {
        internal static Vector3 mouse;
        internal static bool mouseDown;
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get { return mouse; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Only the name "return" is understood here; Unity accepts any valid key name.
        /// </summary>
        public static bool GetKeyDown(string name) { return name == "return" && down.Contains(KeyCode.Return); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return Engine.Platform; } }
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) { Engine.pendingLevel = index; }

        public static void LoadLevel(string name)
        {
            int index = Engine.Scenes == null ? -1 : System.Array.IndexOf(Engine.Scenes, name);
            if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build settings.");
            else LoadLevel(index);
        }

        public static void Quit() { Engine.Calls.Add("Application.Quit"); }

        /// <summary>
        /// Nothing is opened here; the URL is only recorded in Engine.Calls, while Unity hands it
        /// to the system.
        /// </summary>
        public static void OpenURL(string url) { Engine.Calls.Add("Application.OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void Save() { }
    }
}

namespace UnityEngine.SceneManagement
{
}
