// Stand-in for the Unity engine (not Unity itself): time, input, screen, application, player
// prefs, scene loading, resources and WWW. The host sets the input and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        private static float scale = 1;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get { return scale; } set { scale = Math.Max(0, value); } }

        // One frame is 1/60 s of real time, scaled by timeScale for game time.
        internal static void Step()
        {
            frameCount++;
            deltaTime = scale / 60f;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            realtimeSinceStartup += 1 / 60f;
        }

        internal static void Reset()
        {
            time = deltaTime = timeSinceLevelLoad = realtimeSinceStartup = 0;
            frameCount = 0;
            scale = 1;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32 }

    public static class Input
    {
        internal static bool mouseDown, mouseHeld, mouseUp;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly List<Touch> touchList = new List<Touch>();

        public static Vector3 acceleration { get; internal set; }
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch GetTouch(int index) { return touchList[index]; }

        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 always read false here, while Unity reports
        /// the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// An unknown key name just gives false here, while Unity throws an ArgumentException for
        /// it.
        /// </summary>
        public static bool GetKeyDown(string name)
        {
            foreach (var k in keysDown) if (string.Equals(k.ToString(), name, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        // All buttons read as released for the rest of this frame.
        public static void ResetInputAxes()
        {
            mouseDown = mouseHeld = mouseUp = false;
            keysDown.Clear();
        }

        internal static void EndFrame()
        {
            mouseDown = mouseUp = false;
            keysDown.Clear();
            touchList.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
    }

    public static class Application
    {
        /// <summary>
        /// targetFrameRate is only stored, and Time.Step always advances by 1/60 s, unlike Unity,
        /// where it paces the frames.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() { EngineHost.quitRequested = true; EngineHost.Emit("quit"); }
        public static void OpenURL(string url) { EngineHost.Emit("open URL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Emit("log: " + message); }
        public static void LogError(object message) { EngineHost.Emit("error: " + message); }
        // Scene-view gizmo only: nothing is drawn by the stand-in.
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    // Ints and strings kept in a text file (one "i|s key value" line each) whose path is a setting.
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;
        private static string loadedFrom;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == EngineHost.PrefsPath) return values;
                values = new Dictionary<string, object>();
                loadedFrom = EngineHost.PrefsPath;
                if (File.Exists(loadedFrom))
                    foreach (string line in File.ReadAllLines(loadedFrom))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string key = Uri.UnescapeDataString(parts[1]), value = Uri.UnescapeDataString(parts[2]);
                        if (parts[0] == "i") values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                        else values[key] = value;
                    }
                return values;
            }
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static string GetString(string key) { return Values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        /// <summary>
        /// Each Set writes the whole file at once, while Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
        internal static IDictionary<string, object> All { get { return Values; } }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values)
                lines.Add((pair.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(pair.Key) + "\t"
                    + Uri.EscapeDataString(Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
            string dir = Path.GetDirectoryName(Path.GetFullPath(EngineHost.PrefsPath));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(EngineHost.PrefsPath, lines);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path, Type systemTypeInstance)
        {
            return assets.TryGetValue(path, out var o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }
    }

    // A real HTTP GET; a coroutine that yields it waits until it is done.
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        private readonly Task<string> request;

        public WWW(string url) { request = client.GetStringAsync(url); }

        public bool isDone { get { return request.IsCompleted; } }
        public string error { get { return request.IsCompleted && !request.IsCompletedSuccessfully ? (request.Exception?.InnerException?.Message ?? "failed") : null; } }
        public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is switched at the end of the frame.
        public static void LoadScene(string sceneName) { EngineHost.pendingScene = sceneName; }
    }
}
