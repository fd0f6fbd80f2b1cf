// Stand-in for the Unity engine (UnityEngine): plain behaviour the game's scripts rely on; not Unity's code.
// The host side: scenes, the frame loop, input injection and the record of what was drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Runs a headless frame loop in place of Unity's player. Scenes are registered as build
    /// actions. LoadScene destroys every object whose root is not kept across loads, then runs the
    /// build. Each Frame advances time and applies queued mouse and key input, flipping mouse y for
    /// Input but not for GUI events. It then starts new behaviours, sends Update, steps coroutines,
    /// sends LateUpdate and runs OnGUI passes. Only the Repaint pass's draws become LastScreen.
    /// Destroys and a scheduled scene load wait until the end of the frame. Click and Drag queue
    /// input and run frames of 1/30 s. Reset clears this host and resets the other stubs' static
    /// state.
    /// </summary>
    public class Drawn
    {
        public string Kind;
        public string Name;
        public Rect Rect;
        public override string ToString() { return Kind + " '" + Name + "' " + Rect; }
    }

    public static class EngineHost
    {
        enum InputKind { Down, Move, Up, Key }

        struct QueuedInput
        {
            public InputKind kind;
            public Vector2 pos;
            public KeyCode key;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<QueuedInput> queued = new List<QueuedInput>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static List<Drawn> drawing = new List<Drawn>();
        static List<Drawn> lastScreen = new List<Drawn>();
        static string pendingLoad;
        static Vector2 guiMouse;

        public static Action<string> Output = Console.WriteLine;
        public static bool QuitRequested { get; internal set; }
        public static string CurrentScene { get; private set; } = "";
        public static IReadOnlyList<Drawn> LastScreen { get { return lastScreen; } }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
            ProcessDestroyQueue();
            CurrentScene = name;
            try { build?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            // An object destroyed during its Awake in the load never starts.
            ProcessDestroyQueue();
        }

        internal static void ScheduleLoad(string name)
        {
            if (scenes.ContainsKey(name)) pendingLoad = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered");
        }

        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);

            var guiEvents = new List<Event>();
            foreach (QueuedInput q in queued)
            {
                if (q.kind == InputKind.Key) { Input.keysDown.Add(q.key); continue; }
                guiMouse = q.pos;
                Input.mousePosition = new Vector3(q.pos.x, Screen.height - q.pos.y, 0);
                if (q.kind == InputKind.Down) { Input.mouseDown = true; Input.mouseHeld = true; guiEvents.Add(new Event { type = EventType.MouseDown, mousePosition = q.pos }); }
                else if (q.kind == InputKind.Up) { Input.mouseUp = true; Input.mouseHeld = false; guiEvents.Add(new Event { type = EventType.MouseUp, mousePosition = q.pos }); }
                else if (Input.mouseHeld) guiEvents.Add(new Event { type = EventType.MouseDrag, mousePosition = q.pos });
            }
            queued.Clear();
            Input.UpdateTouch(Time.unscaledDeltaTime);

            // Start: indexed loop so behaviours added meanwhile are started too.
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is MonoBehaviour b && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Messages.Send(b, "Start");
                }
            }

            SendToStarted("Update");
            RunCoroutines();
            SendToStarted("LateUpdate");

            // OnGUI runs once per queued mouse event and once for Repaint, with no Layout pass,
            // whereas Unity also calls OnGUI with a Layout event before each event.
            foreach (Event e in guiEvents) GuiPass(e);
            drawing = new List<Drawn>();
            GuiPass(new Event { type = EventType.Repaint, mousePosition = guiMouse });
            lastScreen = drawing;
            Event.current = null;

            ProcessDestroyQueue();
            if (pendingLoad != null)
            {
                string name = pendingLoad;
                pendingLoad = null;
                LoadScene(name);
            }
            Input.ClearFrameFlags();
        }

        public static void RunSeconds(float seconds, float deltaTime = 1f / 30f)
        {
            int frames = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
            for (int i = 0; i < frames; i++) Frame(deltaTime);
        }

        public static void MouseDown(float x, float y) { queued.Add(new QueuedInput { kind = InputKind.Down, pos = new Vector2(x, y) }); }
        public static void MouseMove(float x, float y) { queued.Add(new QueuedInput { kind = InputKind.Move, pos = new Vector2(x, y) }); }
        public static void MouseUp(float x, float y) { queued.Add(new QueuedInput { kind = InputKind.Up, pos = new Vector2(x, y) }); }
        public static void KeyDown(KeyCode key) { queued.Add(new QueuedInput { kind = InputKind.Key, key = key }); }

        public static void Click(float x, float y)
        {
            MouseDown(x, y);
            Frame(1f / 30f);
            MouseUp(x, y);
            Frame(1f / 30f);
        }

        public static void Drag(float x1, float y1, float x2, float y2, int steps = 10)
        {
            MouseDown(x1, y1);
            Frame(1f / 30f);
            // The finger lifts on the last step, still moving, as a fling does.
            for (int i = 1; i < steps; i++)
            {
                float t = (float)i / steps;
                MouseMove(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
                Frame(1f / 30f);
            }
            MouseUp(x2, y2);
            Frame(1f / 30f);
        }

        public static void SendApplicationPause(bool paused) { SendToAll("OnApplicationPause", paused); }
        public static void Quit() { SendToAll("OnApplicationQuit"); }

        // Forgets everything without sending any message; forgotten objects compare equal to null.
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            scenes.Clear();
            queued.Clear();
            destroyQueue.Clear();
            drawing = new List<Drawn>();
            lastScreen = new List<Drawn>();
            pendingLoad = null;
            guiMouse = Vector2.zero;
            CurrentScene = "";
            QuitRequested = false;
            Event.current = null;
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            QualitySettings.Reset();
            Cursor.visible = true;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Social.Reset();
            Resources.Reset();
            PlayerPrefs.Forget();
        }

        internal static void QueueDestroy(Object obj) { if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj); }

        internal static void AddDraw(string kind, string name, Rect rect)
        {
            drawing.Add(new Drawn { Kind = kind, Name = name, Rect = rect });
        }

        static void SendToStarted(string message)
        {
            int count = components.Count;
            for (int i = 0; i < count && i < components.Count; i++)
                if (components[i] is MonoBehaviour b && b.started && b.isActiveAndEnabled) Messages.Send(b, message);
        }

        static void SendToAll(string message, params object[] args)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed && b.awoken) Messages.Send(b, message, args);
        }

        static void RunCoroutines()
        {
            for (int i = 0; i < coroutines.Count; i++)
            {
                Coroutine co = coroutines[i];
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (co.Ready) co.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void GuiPass(Event e)
        {
            Event.current = e;
            int count = components.Count;
            for (int i = 0; i < count && i < components.Count; i++)
            {
                if (!(components[i] is MonoBehaviour b) || !b.started || !b.isActiveAndEnabled) continue;
                GUI.BeginOnGUI();
                Messages.Send(b, "OnGUI");
                GUI.BeginOnGUI();
            }
        }

        static void ProcessDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj.destroyed) continue;
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Component c && !(c is Transform)) DestroyComponent(c);
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in go.comps.ToArray()) DestroyComponent(c);
            go.destroyed = true;
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b)
            {
                if (b.onEnabled) { b.onEnabled = false; Messages.Send(b, "OnDisable"); }
                if (b.awoken) Messages.Send(b, "OnDestroy");
            }
            c.destroyed = true;
            c.gameObject.comps.Remove(c);
            components.Remove(c);
            foreach (Coroutine co in coroutines) if (co.owner == c) co.done = true;
        }
    }
}
