// Stand-in for the Unity engine (UnityEngine): plain behaviour the game's scripts rely on; not Unity's code.
// Immediate-mode GUI: groups, scroll views, windows, labels, buttons, toggles; draws are recorded for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's immediate-mode GUI without drawing. Controls record a named rect only
    /// during a Repaint event, and Button and Toggle react only to a MouseUp. Groups, scroll views
    /// and windows push an area onto a stack holding the local origin and the clip rect. Recorded
    /// rects are placed in the open area, clipped, then mapped through GUI.matrix. Clicks map the
    /// mouse back through the matrix's inverse.
    /// </summary>
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum EventType { MouseDown, MouseUp, MouseMove, MouseDrag, KeyDown, KeyUp, ScrollWheel, Repaint, Layout, Ignore, Used }

    public sealed class Event
    {
        public static Event current { get; set; }
        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
        public KeyCode keyCode { get; set; }
        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }
        public void Use() { type = EventType.Used; }
    }

    public sealed class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = Color.black;
        internal GUIStyleState Copy() { return new GUIStyleState { background = background, textColor = textColor }; }
    }

    public sealed class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name;
            fontSize = other.fontSize;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            fontStyle = other.fontStyle;
            normal = other.normal.Copy();
            active = other.active.Copy();
            hover = other.hover.Copy();
            onNormal = other.onNormal.Copy();
        }

        public static GUIStyle none { get { return new GUIStyle(); } }

        public string name { get; set; } = "";
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public FontStyle fontStyle { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState onNormal { get; set; } = new GUIStyleState();
    }

    public class GUIContent
    {
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }

        public string text { get; set; } = "";
        public Texture image { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle { name = "box", alignment = TextAnchor.UpperCenter };
        public GUIStyle label { get; set; } = new GUIStyle { name = "label", wordWrap = true };
        public GUIStyle button { get; set; } = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter };
        public GUIStyle toggle { get; set; } = new GUIStyle { name = "toggle" };
        public GUIStyle verticalSlider { get; set; } = new GUIStyle { name = "verticalslider" };
        public GUIStyle verticalSliderThumb { get; set; } = new GUIStyle { name = "verticalsliderthumb" };
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        // An open group, scroll view or window: where local (0,0) lies and what stays visible, both before GUI.matrix.
        struct Area
        {
            public Vector2 offset;
            public Rect clip;
        }

        static readonly List<Area> areas = new List<Area>();
        static GUISkin skinValue;

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static bool enabled { get; set; } = true;
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// Stored but never read here, whereas Unity orders the OnGUI calls of different behaviours
        /// by depth.
        /// </summary>
        public static int depth { get; set; }
        public static GUISkin skin
        {
            get { return skinValue ?? (skinValue = new GUISkin { name = "DefaultSkin" }); }
            set { skinValue = value; }
        }

        internal static void BeginOnGUI()
        {
            matrix = Matrix4x4.identity;
            enabled = true;
            color = Color.white;
            areas.Clear();
        }

        internal static void Reset() { BeginOnGUI(); depth = 0; skinValue = null; }

        static Vector2 Offset { get { return areas.Count == 0 ? Vector2.zero : areas[areas.Count - 1].offset; } }

        // A local rect placed in the open area (still before GUI.matrix).
        static Rect Place(Rect local)
        {
            Vector2 off = Offset;
            return new Rect(local.x + off.x, local.y + off.y, local.width, local.height);
        }

        static void Push(Rect position, Vector2 scroll)
        {
            Rect r = Place(position);
            if (areas.Count > 0) r = Intersect(r, areas[areas.Count - 1].clip);
            areas.Add(new Area { offset = Offset + position.position - scroll, clip = r });
        }

        static void Pop(string what)
        {
            if (areas.Count == 0) { Debug.LogError(what + ": no group is open"); return; }
            areas.RemoveAt(areas.Count - 1);
        }

        static Rect Intersect(Rect a, Rect b)
        {
            float x1 = Mathf.Max(a.xMin, b.xMin), y1 = Mathf.Max(a.yMin, b.yMin);
            return Rect.MinMaxRect(x1, y1, Mathf.Max(x1, Mathf.Min(a.xMax, b.xMax)), Mathf.Max(y1, Mathf.Min(a.yMax, b.yMax)));
        }

        static Rect ToScreen(Rect r)
        {
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.xMin, r.yMin, 0));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0));
            return Rect.MinMaxRect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y));
        }

        static void Record(string kind, string name, Rect local)
        {
            if (Event.current == null || Event.current.type != EventType.Repaint) return;
            Rect r = Place(local);
            if (areas.Count > 0)
            {
                r = Intersect(r, areas[areas.Count - 1].clip);
                if (r.width <= 0 || r.height <= 0) return;
            }
            EngineHost.AddDraw(kind, name ?? "", ToScreen(r));
        }

        // True when this control takes the click of the current MouseUp pass.
        static bool Clicked(Rect local)
        {
            Event e = Event.current;
            if (e == null || e.type != EventType.MouseUp || !enabled) return false;
            Vector2 p = matrix.inverse.MultiplyPoint3x4(e.mousePosition);
            if (!Place(local).Contains(p)) return false;
            if (areas.Count > 0 && !areas[areas.Count - 1].clip.Contains(p)) return false;
            e.Use();
            return true;
        }

        static string NameOf(GUIContent content, Texture2D background)
        {
            if (content != null && !string.IsNullOrEmpty(content.text)) return content.text;
            if (content?.image != null) return content.image.name;
            return background != null ? background.name : "";
        }

        static GUIStyle Or(GUIStyle style, GUIStyle fallback) { return style ?? fallback; }

        public static void DrawTexture(Rect position, Texture image) { Record("texture", image != null ? image.name : "", position); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }

        public static void Label(Rect position, string text) { Label(position, new GUIContent(text), skin.label); }
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, new GUIContent(text), style); }
        public static void Label(Rect position, Texture image) { Label(position, new GUIContent(image), skin.label); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Label(position, new GUIContent(image), style); }
        public static void Label(Rect position, GUIContent content) { Label(position, content, skin.label); }
        public static void Label(Rect position, GUIContent content, GUIStyle style)
        {
            Record("label", NameOf(content, Or(style, skin.label).normal.background), position);
        }

        public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), skin.button); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }
        public static bool Button(Rect position, Texture image) { return Button(position, new GUIContent(image), skin.button); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, new GUIContent(image), style); }
        public static bool Button(Rect position, GUIContent content) { return Button(position, content, skin.button); }
        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            Record("button", NameOf(content, Or(style, skin.button).normal.background), position);
            // This stub returns true on any MouseUp inside the rect, even when the press began
            // elsewhere, unlike Unity, which needs the press to start on the same control.
            return Clicked(position);
        }

        public static bool Toggle(Rect position, bool value, string text) { return Toggle(position, value, new GUIContent(text), skin.toggle); }
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, new GUIContent(text), style); }
        public static bool Toggle(Rect position, bool value, Texture image, GUIStyle style) { return Toggle(position, value, new GUIContent(image), style); }
        public static bool Toggle(Rect position, bool value, GUIContent content) { return Toggle(position, value, content, skin.toggle); }
        public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style)
        {
            GUIStyle s = Or(style, skin.toggle);
            Record("toggle", NameOf(content, value ? s.onNormal.background : s.normal.background), position);
            return Clicked(position) ? !value : value;
        }

        public static void BeginGroup(Rect position) { Push(position, Vector2.zero); }
        /// <summary>
        /// Groups with text or a style draw nothing in this stub, whereas Unity draws the group's
        /// background and content.
        /// </summary>
        public static void BeginGroup(Rect position, string text) { Push(position, Vector2.zero); }
        public static void BeginGroup(Rect position, string text, GUIStyle style) { Push(position, Vector2.zero); }
        public static void BeginGroup(Rect position, GUIStyle style) { Push(position, Vector2.zero); }
        public static void EndGroup() { Pop("EndGroup"); }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            // The view scrolls no further than its content.
            scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, Mathf.Max(0, viewRect.width - position.width));
            scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, Mathf.Max(0, viewRect.height - position.height));
            Push(position, scrollPosition);
            return scrollPosition;
        }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            // Both flags are ignored and no scrollbars are drawn or recorded, unlike Unity.
            return BeginScrollView(position, scrollPosition, viewRect);
        }
        public static void EndScrollView() { Pop("EndScrollView"); }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return Window(id, clientRect, func, text, skin.box); }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            // The window function runs at once, inline, and no window frame or title is recorded.
            // Unity instead calls window functions after the rest of the OnGUI code and can return
            // a moved rect, while this stub always returns clientRect.
            int depthBefore = areas.Count;
            Push(clientRect, Vector2.zero);
            try { func?.Invoke(id); }
            finally { if (areas.Count > depthBefore) areas.RemoveRange(depthBefore, areas.Count - depthBefore); }
            return clientRect;
        }
    }
}
