// Stand-in for the Unity engine (not Unity itself): renderers, materials, meshes, text, cameras,
// GUI elements, colliders, audio and animation. Nothing is drawn or heard; the state the game
// reads back is kept and computed.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

        public Material(string name) { this.name = name; }
        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            offsets = new Dictionary<string, Vector2>(source.offsets);
            scales = new Dictionary<string, Vector2>(source.scales);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale
        {
            get { return scales.TryGetValue("_MainTex", out var s) ? s : new Vector2(1, 1); }
            set { scales["_MainTex"] = value; }
        }
        public void SetColor(string property, Color value) { colors[property] = value; }
        public Color GetColor(string property) { return colors.TryGetValue(property, out var c) ? c : Color.white; }
        public void SetFloat(string property, float value) { floats[property] = value; }
        public float GetFloat(string property) { return floats.TryGetValue(property, out var f) ? f : 0; }
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
        public Vector2 GetTextureOffset(string property) { return offsets.TryGetValue(property, out var o) ? o : Vector2.zero; }
    }

    public class Renderer : Component
    {
        private Material shared;
        private bool ownsMaterial;
        public bool enabled = true;
        public bool receiveShadows = true;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;

        public Material sharedMaterial { get { return shared; } set { shared = value; ownsMaterial = false; } }

        // Reading gives this renderer its own copy of the material, as in Unity.
        public Material material
        {
            get
            {
                if (!ownsMaterial && shared != null) { shared = new Material(shared); ownsMaterial = true; }
                return shared;
            }
            set { shared = value; ownsMaterial = false; }
        }

        // A box at the object sized by its scale (a TextMesh is as wide as its text), in world axes.
        public Bounds bounds
        {
            get
            {
                Vector3 local = Vector3.one;
                var text = gameObject.GetComponent<TextMesh>();
                if (text != null) local = new Vector3((text.text ?? "").Length * text.characterSize, text.characterSize, 0);
                Transform t = transform;
                Vector3 s = Vector3.Scale(local, t.lossyScale);
                Quaternion r = t.rotation;
                Vector3 ax = r * new Vector3(s.x, 0, 0), ay = r * new Vector3(0, s.y, 0), az = r * new Vector3(0, 0, s.z);
                var size = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                    Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(t.position, size);
            }
        }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            base.CopyFrom(src, map);
            ownsMaterial = false;
        }
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
        public float characterSize = 1;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];

        public Mesh Copy() { return new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), uv = (Vector2[])uv.Clone() }; }

        // A quad's four corners, or a cube's eight.
        internal static Mesh Primitive(PrimitiveType type)
        {
            var m = new Mesh { name = type.ToString() };
            if (type == PrimitiveType.Quad)
            {
                m.vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) };
                m.uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
            }
            else
            {
                var v = new List<Vector3>();
                // A cube here has eight corner vertices and blank uv, whereas Unity's built-in
                // cube mesh has 24 vertices with uv on every face.
                for (int i = 0; i < 8; i++) v.Add(new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f));
                m.vertices = v.ToArray();
                m.uv = new Vector2[8];
            }
            return m;
        }
    }

    public class MeshFilter : Component
    {
        private Mesh shared;
        private bool ownsMesh;
        public Mesh sharedMesh { get { return shared; } set { shared = value; ownsMesh = false; } }

        // Reading gives this filter its own copy of the mesh, as in Unity.
        public Mesh mesh
        {
            get
            {
                if (!ownsMesh && shared != null) { shared = shared.Copy(); ownsMesh = true; }
                return shared;
            }
            set { shared = value; ownsMesh = false; }
        }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            base.CopyFrom(src, map);
            ownsMesh = false;
        }
    }

    public class Camera : Behaviour
    {
        public int cullingMask = -1;

        // The first active camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (var go in Scene.AllObjects(true))
                    if (go.CompareTag("MainCamera") && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class FlareLayer : Behaviour { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Collider : Component { }

    /// <summary>
    /// This BoxCollider has no size or center, both of which Unity's has.
    /// </summary>
    public class BoxCollider : Collider { }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
        public Transform transform { get { return gameObject.transform; } }
    }

    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip here reports a fixed one-second length, whereas a Unity clip's length comes
        /// from its audio data.
        /// </summary>
        public float length = 1;
        public AudioDataLoadState loadState = AudioDataLoadState.Loaded;
    }

    // Plays for its clip's length in real time, or until stopped when it loops.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        private bool playing;
        private float startedAt, playedBefore;

        public bool isPlaying
        {
            get { return playing && clip != null && (loop || playedBefore + Time.realtimeSinceStartup - startedAt < clip.length); }
        }

        public void Play()
        {
            if (clip == null) return;
            if (!isPlaying) playedBefore = 0;
            playing = true;
            startedAt = Time.realtimeSinceStartup;
            // Unity prints nothing when a sound plays; this stub emits a message.
            EngineHost.Emit("sound " + gameObject.name + " (" + clip.name + ") volume " + volume.ToString("0.###"));
        }

        public void Pause()
        {
            if (isPlaying) playedBefore += Time.realtimeSinceStartup - startedAt;
            playing = false;
        }

        public void Stop() { playing = false; playedBefore = 0; }

        /// <summary>
        /// This stub only emits a message, whereas Unity creates a temporary object with an
        /// AudioSource that plays the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip != null) EngineHost.Emit("sound " + clip.name + " at " + position);
        }
    }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
        public float length = 1;
        internal bool playing;
        internal float startedAt;

        // Runs in game time at its speed until it has covered its length.
        internal bool Running { get { return playing && (Time.time - startedAt) * speed < length; } }
    }

    public class Animation : Behaviour
    {
        private List<AnimationState> states = new List<AnimationState>();

        public void AddClip(AnimationClip clip, string newName)
        {
            states.Add(new AnimationState { name = newName, length = clip.length });
        }

        public AnimationState this[string name]
        {
            get { return states.Find(s => s.name == name); }
        }

        public bool isPlaying { get { return states.Exists(s => s.Running); } }

        public bool Play()
        {
            if (states.Count == 0) return false;
            return Play(states[0].name);
        }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            s.playing = true;
            s.startedAt = Time.time;
            return true;
        }

        public void Stop() { foreach (var s in states) s.playing = false; }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            enabled = ((Animation)src).enabled;
            states = ((Animation)src).states.ConvertAll(s => new AnimationState { name = s.name, speed = s.speed, length = s.length });
        }
    }
}
