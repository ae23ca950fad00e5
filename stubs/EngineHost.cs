// Stand-in for the Unity engine (not Unity itself): the player's side that the host program drives.
// It registers the scene builders, sets the phone's input for a frame, runs the frame loop and
// reports the engine's events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static bool quitRequested;

        public static event Action<string> Message;
        public static string PrefsPath = Path.Combine(Path.GetTempPath(), "playerprefs.txt");
        public static string CurrentScene { get; private set; }
        public static bool QuitRequested { get { return quitRequested; } }
        public static IReadOnlyList<DrawCall> Draws { get { return GUI.draws; } }
        public static IEnumerable<GameObject> Roots { get { return Scene.roots.ToArray(); } }

        internal static void Emit(string text) { Message?.Invoke(text); }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        // Kept out of the scene: not updated and not found, only copied by Instantiate.
        public static GameObject MakePrefab(GameObject go)
        {
            go.prefab = true;
            Scene.roots.Remove(go);
            return go;
        }

        public static void AddResource(string path, Object asset) { Resources.assets[path] = asset; }

        // Destroys every object, kept ones too, and restarts time and input.
        public static void Reset()
        {
            foreach (var go in Scene.roots.ToArray()) Scene.DestroyNow(go);
            Scene.FlushDestroys();
            Time.Reset();
            Input.EndFrame();
            Input.mouseHeld = false;
            Input.acceleration = Vector3.zero;
            GUI.draws.Clear();
            GUI.hot = null;
            pendingScene = null;
            quitRequested = false;
            CurrentScene = null;
        }

        // Destroys what is not kept by DontDestroyOnLoad and builds the named scene.
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build)) throw new ArgumentException("No scene registered as " + name);
            foreach (var go in Scene.roots.ToArray()) if (!go.keepOnLoad) Scene.DestroyNow(go);
            Time.timeSinceLevelLoad = 0;
            CurrentScene = name;
            build();
            Emit("scene loaded " + name);
        }

        // The phone's input for the next frame: mouse in screen pixels from the bottom left.
        public static void SetAcceleration(Vector3 value) { Input.acceleration = value; }
        public static void SetMouse(Vector2 position, bool down, bool up)
        {
            Input.mousePosition = position;
            Input.mouseDown = down;
            Input.mouseUp = up;
            Input.mouseHeld = down || (Input.mouseHeld && !up);
        }
        public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
        public static void SetTouch(Vector2 position, TouchPhase phase)
        {
            Input.touchList.Clear();
            Input.touchList.Add(new Touch { position = position, deltaPosition = phase == TouchPhase.Began ? Vector2.zero : position - lastTouch, phase = phase });
            lastTouch = position;
        }
        private static Vector2 lastTouch;

        // The physics stand-in: tells the object's scripts that it hit the other one.
        public static void Collide(GameObject obj, GameObject other)
        {
            var collision = new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = (obj.transform.position + other.transform.position) * 0.5f } } };
            foreach (var c in obj.components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed && mb.enabled) Scene.Send(c, "OnCollisionEnter", collision);
            Scene.FlushDestroys();
        }

        // One frame: Start before a script's first Update, Update, coroutines, OnGUI once per input
        // event and once to draw, then the deferred destroys and a scene load.
        public static void RunFrame()
        {
            Time.Step();
            foreach (var go in Scene.AllObjects(true)) foreach (var c in go.components.ToArray()) Scene.Awake(c);
            List<MonoBehaviour> live = Behaviours();
            foreach (var mb in live)
                if (!mb.started && Alive(mb)) { mb.started = true; Scene.Send(mb, "Start"); }
            foreach (var mb in live) if (Alive(mb)) Scene.Send(mb, "Update");
            foreach (var mb in Behaviours()) if (mb.started && mb.coroutines != null) StepCoroutines(mb);

            var events = new List<Event>();
            Vector2 guiMouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            if (Input.mouseDown) events.Add(new Event { type = EventType.MouseDown, mousePosition = guiMouse });
            if (Input.mouseUp) events.Add(new Event { type = EventType.MouseUp, mousePosition = guiMouse });
            foreach (var k in Input.keysDown) events.Add(new Event { type = EventType.KeyDown, keyCode = k, mousePosition = guiMouse });
            events.Add(new Event { type = EventType.Repaint, mousePosition = guiMouse });
            GUI.draws.Clear();
            foreach (var e in events)
            {
                foreach (var mb in Behaviours())
                {
                    if (!mb.started || Scene.Message(mb.GetType(), "OnGUI") == null) continue;
                    Event.current = e;
                    GUI.BeginOnGUI(mb.GetType().Name);
                    Scene.Send(mb, "OnGUI");
                }
                if (e.type == EventType.MouseUp) GUI.hot = null;
            }
            Event.current = null;

            Scene.FlushDestroys();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
                Scene.FlushDestroys();
            }
            Input.EndFrame();
        }

        private static bool Alive(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && Scene.InScene(mb.gameObject);
        }

        private static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in Scene.AllObjects(true))
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && Alive(mb)) list.Add(mb);
            return list;
        }

        private static void StepCoroutines(MonoBehaviour mb)
        {
            foreach (IEnumerator routine in mb.coroutines.ToArray())
            {
                if (routine.Current is WWW www && !www.isDone) continue;
                try { if (!routine.MoveNext()) mb.coroutines.Remove(routine); }
                catch (Exception e) { mb.coroutines.Remove(routine); Debug.LogError(e.GetType().Name + " in coroutine of " + mb.GetType().Name + ": " + e.Message); }
            }
        }

        public static IDictionary<string, object> Prefs { get { return PlayerPrefs.All; } }
    }
}
