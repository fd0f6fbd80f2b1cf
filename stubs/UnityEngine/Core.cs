// Stand-in for the Unity engine (UnityEngine): plain behaviour the game's scripts rely on; not Unity's code.
// Objects, components, behaviours, transforms and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's objects, components, behaviours, coroutines and transforms, keeping every
    /// game object, component and running coroutine in shared EngineHost lists and sending Awake,
    /// OnEnable and OnDisable through reflection whenever enabled or active state changes.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objName = "";

        public string name
        {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : objName; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objName = value; }
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) EngineHost.QueueDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (IsNull(go)) return;
            // Any object, even a child, marks its whole root here; Unity applies DontDestroyOnLoad
            // only to root objects and only logs a warning for others.
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in EngineHost.components)
                if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) return c;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool keepOnLoad;
        bool activeFlag = true;
        /// <summary>
        /// Any string is accepted as a tag here, and CompareTag only compares strings; Unity throws
        /// when setting, and logs an error when comparing, a tag not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            EngineHost.objects.Add(this);
            transform = new Transform();
            Attach(transform);
        }

        /// <summary>
        /// Matches the object's own name only; Unity also reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.objects)
                if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            comps.Add(c);
            EngineHost.components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (destroyed) throw new InvalidOperationException("AddComponent on a destroyed GameObject");
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                Debug.LogError("AddComponent: cannot add " + type);
                return null;
            }
            var c = (Component)Activator.CreateInstance(type, nonPublic: true);
            Attach(c);
            (c as Behaviour)?.Refresh();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in comps) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy
        {
            get { return activeFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            activeFlag = value;
            RefreshTree();
        }

        internal void RefreshTree()
        {
            foreach (Component c in comps.ToArray()) (c as Behaviour)?.Refresh();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.RefreshTree();
        }

        public bool CompareTag(string t) { return tag == t; }
        public GameObject gameObject { get { return this; } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        internal bool awoken, onEnabled, started;

        public bool enabled
        {
            get { return enabledFlag; }
            set { if (enabledFlag == value) return; enabledFlag = value; Refresh(); }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledFlag && onEnabled && !destroyed && gameObject != null && gameObject.activeInHierarchy; }
        }

        // Brings Awake/OnEnable/OnDisable in line with the current enabled and active state.
        internal void Refresh()
        {
            if (destroyed || gameObject == null) return;
            if (!awoken && gameObject.activeInHierarchy) { awoken = true; Messages.Send(this, "Awake"); }
            bool want = !destroyed && enabledFlag && gameObject.activeInHierarchy;
            if (want && !onEnabled) { onEnabled = true; Messages.Send(this, "OnEnable"); }
            else if (!want && onEnabled) { onEnabled = false; Messages.Send(this, "OnDisable"); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            if (destroyed || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            co.Step();
            if (!co.done) EngineHost.coroutines.Add(co);
            return co;
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in EngineHost.coroutines) if (c.owner == this && c.routine == routine) c.done = true;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineHost.coroutines) if (c.owner == this) c.done = true;
        }

        public void SendMessage(string methodName) { SendMessageCore(methodName, false, null); }
        public void SendMessage(string methodName, object value) { SendMessageCore(methodName, true, value); }

        void SendMessageCore(string methodName, bool hasArg, object value)
        {
            bool received = false;
            foreach (Component c in gameObject.comps.ToArray())
            {
                if (c.destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = Messages.Find(c.GetType(), methodName, hasArg ? 1 : 0) ?? (hasArg ? Messages.Find(c.GetType(), methodName, 0) : null);
                if (m == null) continue;
                received = true;
                Messages.Invoke(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    // Finds message methods by name (most derived declaration, private ones too) and calls them safely.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags Flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Flags))
                    if (m.Name == name && m.GetParameters().Length == argc && !m.ContainsGenericParameters) { found = m; break; }
            cache[key] = found;
            return found;
        }

        internal static void Send(Component target, string name, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m != null) Invoke(target, m, args.Length == 0 ? null : args);
        }

        internal static void Invoke(Component target, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        int waitFrame;
        double waitUntil;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Ready
        {
            get { return Time.frameCount > waitFrame && Time.timeD >= waitUntil - 1e-6 && (waitFor == null || waitFor.done); }
        }

        internal void Step()
        {
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
            }
            catch (Exception e) { done = true; Debug.LogException(e); return; }
            if (done) return;
            object y = routine.Current;
            waitFrame = Time.frameCount;
            waitUntil = y is WaitForSeconds w ? Time.timeD + w.seconds : double.NegativeInfinity;
            waitFor = y as Coroutine ?? (y is IEnumerator nested ? owner.StartCoroutine(nested) : null);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal Transform() { }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                if (value == this) return;
                // Keeps world position and rotation but leaves localScale as it is, so world scale
                // changes under a scaled parent; Unity's parent setter also adjusts localScale to
                // keep world scale.
                Vector3 pos = position;
                Quaternion rot = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = pos;
                rotation = rot;
                gameObject.RefreshTree();
            }
        }

        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.localScale, localPosition); }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 v = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
                Vector3 s = parentT.localScale;
                localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
    }
}
