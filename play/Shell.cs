// Stand-in for the Unity player (not Unity itself): reads the phone's input as typed commands,
// runs the frames and prints what the game shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The constructor hooks print into EngineHost.Message, and Dispose unhooks it. Run parses one
/// command at a time: input commands only queue frame inputs, and Frames consumes one queued input
/// per frame.
/// </summary>
public class Shell : IDisposable
{
    // What the phone does on one frame.
    class FrameInput
    {
        public bool mouseDown, mouseUp;
        public Vector2? mouse;
        public KeyCode? key;
        public Vector2? touch;
        public TouchPhase phase;
    }

    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    /// <summary>
    /// One entry is used per frame, so queued inputs play out on consecutive frames in the order
    /// typed.
    /// </summary>
    readonly Queue<FrameInput> queue = new Queue<FrameInput>();
    readonly TextWriter output;
    readonly Action<string> print;

    public Shell(TextWriter output)
    {
        this.output = output;
        // Each engine message is prefixed with the frame count and the seconds since level load,
        // as in "[12 0.20s] sound ...".
        print = text => output.WriteLine("[" + Time.frameCount + " " + Time.timeSinceLevelLoad.ToString("0.00", Inv) + "s] " + text);
        EngineHost.Message += print;
    }

    public void Dispose() { EngineHost.Message -= print; }

    public bool Quit { get { return EngineHost.QuitRequested; } }

    // Runs one command line; false when it was not understood.
    public bool Run(string line)
    {
        // A null separator array splits on any whitespace. Blank lines and lines starting with #
        // count as understood and do nothing.
        string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0 || a[0].StartsWith("#")) return true;
        try
        {
            switch (a[0])
            {
                case "frames": Frames(int.Parse(a[1], Inv)); return true;
                // Only the x axis of the acceleration is set; y and z are zero.
                case "tilt": EngineHost.SetAcceleration(new Vector3(F(a[1]), 0, 0)); return true;
                // The key name is matched without regard to case.
                case "key": queue.Enqueue(new FrameInput { key = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true) }); return true;
                // The press and the release go on two successive frames at the same point.
                case "click":
                    queue.Enqueue(new FrameInput { mouseDown = true, mouse = Screen(a[1], a[2]) });
                    queue.Enqueue(new FrameInput { mouseUp = true, mouse = Screen(a[1], a[2]) });
                    return true;
                case "touch":
                    queue.Enqueue(new FrameInput { touch = Screen(a[1], a[2]), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), a[3], true) });
                    return true;
                case "collide": EngineHost.Collide(Find(a[1]), Find(a[2])); return true;
                case "seed": UnityEngine.Random.InitState(int.Parse(a[1], Inv)); return true;
                // Everything after the target is joined back with single spaces to form the value.
                case "set": Set(a[1], string.Join(" ", a.Skip(2))); return true;
                case "state": State(); return true;
                case "gui": foreach (var d in EngineHost.Draws) output.WriteLine("  " + d); return true;
                // The name is rejoined with spaces, so a name like Main Camera can be found.
                case "find": Describe(Find(string.Join(" ", a.Skip(1)))); return true;
                case "prefs":
                    foreach (var p in EngineHost.Prefs.OrderBy(p => p.Key)) output.WriteLine("  " + p.Key + " = " + p.Value);
                    return true;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
        {
            output.WriteLine("? " + line + ": " + e.Message);
            return false;
        }
        output.WriteLine("? unknown command: " + line);
        return false;
    }

    static float F(string s) { return float.Parse(s, Inv); }

    // GUI points have their origin at the top left, the phone's at the bottom left.
    static Vector2 Screen(string x, string y) { return new Vector2(F(x), UnityEngine.Screen.height - F(y)); }

    public void Frames(int n)
    {
        // Stops early once a quit is requested, even if frames remain.
        for (int i = 0; i < n && !Quit; i++)
        {
            FrameInput f = queue.Count > 0 ? queue.Dequeue() : new FrameInput();
            // With no new point, the mouse stays where it was; any key and touch are applied
            // before the frame runs.
            EngineHost.SetMouse(f.mouse ?? (Vector2)Input.mousePosition, f.mouseDown, f.mouseUp);
            if (f.key.HasValue) EngineHost.PressKey(f.key.Value);
            if (f.touch.HasValue) EngineHost.SetTouch(f.touch.Value, f.phase);
            EngineHost.RunFrame();
        }
    }

    static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        // A missing or inactive object throws ArgumentException, which Run reports as a failed
        // command.
        if (go == null) throw new ArgumentException("no active object " + path);
        return go;
    }

    // A static field of one of the game's classes, as the editor's inspector would set it.
    static void Set(string target, string value)
    {
        // The last dot splits the class from the field, so a namespaced class like A.B.field still
        // resolves. The class is looked up in the assembly holding StaticVariables.
        int dot = target.LastIndexOf('.');
        Type type = typeof(StaticVariables).Assembly.GetType(target.Substring(0, dot)) ?? throw new ArgumentException("no class " + target.Substring(0, dot));
        FieldInfo field = type.GetField(target.Substring(dot + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
            ?? throw new ArgumentException("no static field " + target);
        Type t = field.FieldType;
        // Vector2 takes "x,y" and Vector3 takes "x,y,z"; any other type goes through
        // Convert.ChangeType with invariant culture.
        string[] parts = value.Split(',');
        object v = t == typeof(Vector2) ? new Vector2(F(parts[0]), F(parts[1]))
            : t == typeof(Vector3) ? new Vector3(F(parts[0]), F(parts[1]), F(parts[2]))
            : Convert.ChangeType(value, t, Inv);
        field.SetValue(null, v);
    }

    void State()
    {
        output.WriteLine("  scene " + EngineHost.CurrentScene + ", time " + Time.timeSinceLevelLoad.ToString("0.00", Inv) + " s, frame " + Time.frameCount);
        // Lists the public static fields of StaticVariables, skipping those holding Unity objects.
        foreach (FieldInfo f in typeof(StaticVariables).GetFields(BindingFlags.Public | BindingFlags.Static))
            if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) output.WriteLine("  " + f.Name + " = " + Format(f.GetValue(null)));
        GameObject player = GameObject.Find("Player");
        if (player != null) output.WriteLine("  player at " + player.transform.position);
        // Walks the bone chain from Bone1 through each first child tagged Bone, printing every
        // other child with its scripts and world position.
        for (GameObject bone = GameObject.Find("Bone1"); bone != null;)
        {
            Transform t = bone.transform;
            foreach (Transform child in Enumerable.Range(0, t.childCount).Select(t.GetChild))
                if (!child.CompareTag("Bone")) output.WriteLine("  on " + bone.name + ": " + child.name + " " + Scripts(child.gameObject) + " at " + child.position);
            bone = t.childCount > 0 && t.GetChild(0).CompareTag("Bone") ? t.GetChild(0).gameObject : null;
        }
    }

    static string Format(object v) { return Convert.ToString(v, Inv); }

    static string Scripts(GameObject go)
    {
        return "(" + string.Join(", ", Components(go).OfType<MonoBehaviour>().Select(c => c.GetType().Name)) + ")";
    }

    static Component[] Components(GameObject go) { return go.GetComponents(typeof(Component)); }

    void Describe(GameObject go)
    {
        Transform t = go.transform;
        output.WriteLine("  " + go.name + (go.activeSelf ? "" : " (inactive)") + " tag " + go.tag + " at " + t.position
            + " local " + t.localPosition + " euler " + t.localEulerAngles + " scale " + t.localScale);
        foreach (Component c in Components(go))
        {
            // The first matching case gives the detail; a renderer without a material falls
            // through to the later cases.
            string detail = c is Renderer r && r.sharedMaterial != null ? " material " + r.sharedMaterial.name + " color " + r.sharedMaterial.color + " offset " + r.sharedMaterial.mainTextureOffset
                : c is TextMesh tm ? " \"" + tm.text + "\""
                : c is GUIText gt ? " \"" + gt.text + "\""
                : c is Animation an ? (an.isPlaying ? " playing" : " stopped")
                : c is AudioSource au ? (au.isPlaying ? " playing" : " stopped") + " volume " + au.volume.ToString("0.###", Inv)
                : c is Behaviour b && !b.enabled ? " disabled" : "";
            output.WriteLine("    " + c.GetType().Name + detail);
        }
        for (int i = 0; i < t.childCount; i++) output.WriteLine("    child " + i + ": " + t.GetChild(i).name);
    }
}
