// Stand-in for the Unity engine (not Unity itself): the immediate-mode GUI. Nothing is rendered;
// what each OnGUI draws in the repaint pass is kept in EngineHost.Draws.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class GUIStyleState
    {
        public Texture background;
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public enum EventType { MouseDown = 0, MouseUp = 1, KeyDown = 4, Repaint = 7, Used = 12 }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type;
        public int button;
        public Vector2 mousePosition;
        public KeyCode keyCode;
        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp; } }
        public void Use() { type = EventType.Used; }
    }

    // One thing an OnGUI drew: the texture's name, where, the part of the texture, the colour's
    // alpha and the rotation set by GUIUtility.RotateAroundPivot.
    public sealed class DrawCall
    {
        public string owner, texture;
        public Rect rect;
        public Rect? texCoords;
        public float alpha, rotation;
        public override string ToString()
        {
            return texture + " " + rect + (texCoords.HasValue ? " uv " + texCoords.Value : "")
                + (alpha < 1 ? " alpha " + alpha.ToString("0.##") : "") + (rotation != 0 ? " rotated " + rotation.ToString("0.#") : "") + " [" + owner + "]";
        }
    }

    public static class GUI
    {
        internal static string owner = "";
        internal static float rotation;
        internal static Rect? hot;
        internal static readonly List<DrawCall> draws = new List<DrawCall>();

        public static Color color = Color.white;

        internal static void BeginOnGUI(string who) { owner = who; color = Color.white; rotation = 0; }

        private static void Record(Rect rect, Texture tex, Rect? texCoords)
        {
            if (Event.current == null || Event.current.type != EventType.Repaint) return;
            draws.Add(new DrawCall { owner = owner, texture = ReferenceEquals(tex, null) ? "(none)" : tex.name, rect = rect, texCoords = texCoords, alpha = color.a, rotation = rotation });
        }

        // True on the mouse-up inside the rect that follows a mouse-down inside it.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Event e = Event.current;
            bool fired = false;
            if (e != null && e.button == 0)
            {
                bool inside = position.Contains(e.mousePosition);
                if (e.type == EventType.MouseDown && inside) { hot = position; e.Use(); }
                else if (e.type == EventType.MouseUp && hot == position)
                {
                    hot = null;
                    if (inside) { fired = true; e.Use(); }
                }
            }
            bool pressed = hot == position && Input.GetMouseButton(0);
            Record(position, pressed ? style.active.background : style.normal.background, null);
            return fired;
        }

        /// <summary>
        /// scaleMode, alphaBlend and imageAspect are ignored by these overloads, so the whole rect
        /// is recorded even for ScaleToFit, where Unity shrinks the image to keep its aspect.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { Record(position, image, null); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Record(position, image, null); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { Record(position, image, null); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Record(position, image, null); }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { Record(position, image, texCoords); }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { Record(position, image, texCoords); }
    }

    /// <summary>
    /// RotateAroundPivot ignores pivotPoint and only sums the angles, while Unity turns GUI.matrix
    /// about that point, which also moves the rects drawn after it.
    /// </summary>
    public static class GUIUtility
    {
        // Turns what is drawn after it in this OnGUI call by angle degrees.
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.rotation += angle; }
    }
}
