// Stand-in for the engine's object model: objects, game objects, components, transforms, the frame loop,
// time, input, screen, application and log. Host is the start program's and the tests' handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [SerializeField] private string m_Name = "";
        internal bool destroyed;

        public virtual string name { get => m_Name; set => m_Name = value; }
        /// <summary>
        /// GetInstanceID returns the runtime hash code of the reference, which two live objects can
        /// share; Unity's instance IDs are unique for each loaded object.
        /// </summary>
        public int GetInstanceID() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        /// <summary>
        /// Equals compares references only, so a destroyed object does not Equals null here even
        /// though == says it is null; Unity's Equals follows the same destroyed-counts-as-null rule
        /// as ==.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => GetInstanceID();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => (T)Host.Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Host.Clone(original, parent);
        public static void Destroy(Object obj)
        {
            if (obj && !Host.pendingDestroy.Contains(obj))
                Host.pendingDestroy.Add(obj);
        }
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        [SerializeField] private bool m_Active = true;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types) : this(name, true, types.Contains(typeof(RectTransform)))
        {
            foreach (var t in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(t);
        }
        internal GameObject(string name, bool inScene, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (inScene)
                Host.roots.Add(this);
        }

        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => !transform.root.gameObject.isAsset;
        public bool CompareTag(string t) => tag == t;
        public void SetActive(bool value)
        {
            m_Active = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Host.Refresh(this);
            return c;
        }
        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m)
                Host.behaviours.Add(m);
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }
        void Collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            list.AddRange(components.Where(c => !c.destroyed).OfType<T>());
            foreach (var child in transform.children.ToList())
                child.gameObject.Collect(list, includeInactive);
        }
        public T GetComponentInParent<T>()
        {
            // Parents are searched whether or not their game objects are active, unlike Unity,
            // whose GetComponentInParent skips inactive game objects unless includeInactive is
            // passed.
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found)
                    return found;
            return default;
        }

        public static GameObject Find(string name) =>
            Host.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;
        public GameObject gameObject { get => gameObjectRef; internal set => gameObjectRef = value; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type t) => gameObject.GetComponent(t);
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set { m_Enabled = value; Host.Refresh(gameObject); }
        }
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class Grid : Behaviour { }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal string methodName;
        internal MonoBehaviour owner;
        internal float resumeAt;
        internal int lastFrame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) =>
            Host.StartCoroutine(this, (IEnumerator)Host.FindMethod(GetType(), methodName, 0).Invoke(this, null), methodName);
        public void StopCoroutine(string methodName)
        {
            foreach (var c in Host.coroutines.Where(c => c.owner == this && c.methodName == methodName))
                c.done = true;
        }
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
    }

    /// <summary>Position, z rotation and scale relative to the parent; the world pose composes the parents'.</summary>
    public class Transform : Component
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] private Vector3 m_LocalPosition;
        [SerializeField] private Vector3 m_LocalEuler;
        [SerializeField] private Vector3 m_LocalScale = Vector3.one;

        public Transform parent { get => parentRef; set => SetParent(value); }
        public Transform root => parentRef == null ? this : parentRef.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Vector3 localEulerAngles
        {
            get => new Vector3(Mathf.Repeat(m_LocalEuler.x, 360), Mathf.Repeat(m_LocalEuler.y, 360), Mathf.Repeat(m_LocalEuler.z, 360));
            set => m_LocalEuler = value;
        }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
        public Vector3 lossyScale
        {
            get
            {
                var p = parentRef == null ? Vector3.one : parentRef.lossyScale;
                return new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            }
        }
        public Vector3 eulerAngles
        {
            // World x and y angles always read 0 here, and local x and y rotation never enter the
            // matrix. Unlike Unity, only turns about z move or tilt anything.
            get => new Vector3(0, 0, Mathf.Repeat(m_LocalEuler.z + (parentRef == null ? 0 : parentRef.eulerAngles.z), 360));
            set => m_LocalEuler = new Vector3(m_LocalEuler.x, m_LocalEuler.y, value.z - (parentRef == null ? 0 : parentRef.eulerAngles.z));
        }
        public virtual Vector3 position
        {
            get => parentRef == null ? m_LocalPosition : parentRef.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = parentRef == null ? value : parentRef.InverseTransformPoint(value);
        }

        // World matrix: 2x2 linear part (a b / c d), translation (tx, ty), z offset and z scale.
        void Matrix(out float a, out float b, out float c, out float d, out float tx, out float ty, out float tz, out float sz)
        {
            float r = m_LocalEuler.z * Mathf.Deg2Rad, cos = Mathf.Cos(r), sin = Mathf.Sin(r);
            float la = cos * m_LocalScale.x, lb = -sin * m_LocalScale.y, lc = sin * m_LocalScale.x, ld = cos * m_LocalScale.y;
            if (parentRef == null)
            {
                a = la; b = lb; c = lc; d = ld;
                tx = m_LocalPosition.x; ty = m_LocalPosition.y; tz = m_LocalPosition.z; sz = m_LocalScale.z;
                return;
            }
            parentRef.Matrix(out var pa, out var pb, out var pc, out var pd, out var ptx, out var pty, out var ptz, out var psz);
            a = pa * la + pb * lc; b = pa * lb + pb * ld; c = pc * la + pd * lc; d = pc * lb + pd * ld;
            tx = pa * m_LocalPosition.x + pb * m_LocalPosition.y + ptx;
            ty = pc * m_LocalPosition.x + pd * m_LocalPosition.y + pty;
            tz = ptz + psz * m_LocalPosition.z; sz = psz * m_LocalScale.z;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Matrix(out var a, out var b, out var c, out var d, out var tx, out var ty, out var tz, out var sz);
            return new Vector3(a * p.x + b * p.y + tx, c * p.x + d * p.y + ty, tz + sz * p.z);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Matrix(out var a, out var b, out var c, out var d, out var tx, out var ty, out var tz, out var sz);
            float det = a * d - b * c, x = p.x - tx, y = p.y - ty;
            if (Mathf.Abs(det) < 1e-9f)
                return Vector3.zero;
            return new Vector3((d * x - b * y) / det, (a * y - c * x) / det, sz == 0 ? 0 : (p.z - tz) / sz);
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            float angle = eulerAngles.z;
            if (parentRef != null)
                parentRef.children.Remove(this);
            else
                Host.roots.Remove(gameObject);
            parentRef = p;
            if (p != null)
                p.children.Add(this);
            else
                Host.roots.Add(gameObject);
            if (worldPositionStays)
            {
                position = pos;
                eulerAngles = new Vector3(0, 0, angle);
                var ps = p == null ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(scale.x / ps.x, scale.y / ps.y, ps.z == 0 ? scale.z : scale.z / ps.z);
            }
            Host.Refresh(gameObject);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame lasts exactly 1/60 s, so time, deltaTime and realtimeSinceStartup advance in
        /// fixed steps, unlike Unity, where they follow measured wall time.
        /// </summary>
        public static float unscaledDeltaTime => 1f / 60;
        public static float deltaTime => unscaledDeltaTime * timeScale;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>
    /// Only these keys exist, numbered 0 to 13 in order. Unity's KeyCode has many more values, with
    /// other numbers: Escape is 27 there.
    /// </summary>
    public enum KeyCode { None, Escape, Space, Return, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9 }

    /// <summary>Touches are set by the host (Press, Release) and given phases frame by frame; the mouse follows the first finger.</summary>
    public static class Input
    {
        static readonly SortedDictionary<int, Vector2> held = new SortedDictionary<int, Vector2>();
        static readonly HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysNext = new HashSet<KeyCode>();
        static Touch[] current = new Touch[0];
        static Vector3 lastMouse;

        public static void Press(int fingerId, Vector2 position) => held[fingerId] = position;
        public static void Release(int fingerId) => held.Remove(fingerId);
        public static void PressKey(KeyCode key) => keysNext.Add(key);

        internal static void BeginFrame()
        {
            var list = new List<Touch>();
            foreach (var kv in held)
            {
                var before = current.Where(t => t.fingerId == kv.Key && t.phase != TouchPhase.Ended).ToList();
                var delta = before.Count == 0 ? Vector2.zero : kv.Value - before[0].position;
                var phase = before.Count == 0 ? TouchPhase.Began : delta == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
                list.Add(new Touch { fingerId = kv.Key, position = kv.Value, deltaPosition = delta, phase = phase });
            }
            foreach (var t in current.Where(t => t.phase != TouchPhase.Ended && !held.ContainsKey(t.fingerId)))
                list.Add(new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Ended });
            current = list.OrderBy(t => t.fingerId).ToArray();
            if (current.Length > 0)
                lastMouse = current[0].position;
            keysNow.Clear();
            keysNow.UnionWith(keysNext);
            keysNext.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            keysNext.Clear();
            keysNow.Clear();
            current = new Touch[0];
        }

        public static int touchCount => current.Length;
        public static Touch[] touches => (Touch[])current.Clone();
        public static Touch GetTouch(int index) => current[index];
        public static Vector3 mousePosition => lastMouse;
        /// <summary>
        /// Only button 0 is ever reported as pressed, and it reflects the touch with the lowest
        /// finger id; buttons 1 and 2 always give false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && current.Length > 0 && current[0].phase != TouchPhase.Ended;
        public static bool GetMouseButtonDown(int button) => button == 0 && current.Length > 0 && current[0].phase == TouchPhase.Began;
        public static bool GetMouseButtonUp(int button) => button == 0 && current.Length > 0 && current[0].phase == TouchPhase.Ended;
        public static bool GetKeyDown(KeyCode key) => keysNow.Contains(key);
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public static class Application
    {
        /// <summary>
        /// Setting targetFrameRate has no effect on timing here: each Host.Frame call advances time
        /// by a fixed 1/60 s whatever the value.
        /// </summary>
        public static int targetFrameRate = -1;
        public static string dataPath { get; internal set; } = AppContext.BaseDirectory;
        public static string persistentDataPath { get; internal set; } = AppContext.BaseDirectory;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
    }

    /// <summary>The host program's handle on the stand-in: builds frames, registers prefabs and resets the world.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedTime;

        /// <summary>Clears the world: every scene object is destroyed, time, input and prefabs start anew.</summary>
        public static void Reset(string saveFolder, int width = 1920, int height = 1080)
        {
            foreach (var go in roots.ToList())
                DestroyNow(go);
            roots.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            invokes.Clear();
            Resources.Prefabs.Clear();
            DG.Tweening.DOTween.Clear();
            Input.Reset();
            Time.timeScale = 1;
            Time.time = Time.realtimeSinceStartup = fixedTime = 0;
            Time.frameCount = 0;
            Screen.width = width;
            Screen.height = height;
            Application.persistentDataPath = saveFolder;
            Application.dataPath = System.IO.Path.Combine(saveFolder, "Assets");
        }

        /// <summary>An empty prefab registered for Resources.Load under path; it stays out of the scene.</summary>
        public static GameObject Prefab(string path, params Type[] types)
        {
            var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false, types.Contains(typeof(RectTransform)));
            go.isAsset = true;
            foreach (var t in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                go.AddComponent(t);
            Resources.Prefabs[path] = go;
            return go;
        }

        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        static void Frame()
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += Time.unscaledDeltaTime;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            UnityEngine.EventSystems.EventSystem.ProcessFrame();
            foreach (var m in behaviours.ToList().Where(m => m.live && !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime)
            {
                fixedTime -= Time.fixedDeltaTime;
                Send("FixedUpdate");
                Physics2D.Simulate(Time.fixedDeltaTime);
            }
            Send("Update");
            foreach (var c in coroutines.ToList())
            {
                if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy)
                    c.done = true;
                else if (c.lastFrame != Time.frameCount && Time.time >= c.resumeAt)
                    Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var inv in invokes.Where(i => Time.time >= i.at).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner)
                    Call(inv.owner, inv.method);
            }
            DG.Tweening.DOTween.Step(Time.unscaledDeltaTime);
            Send("LateUpdate");
            foreach (var o in pendingDestroy.ToList())
                DestroyNow(o);
            pendingDestroy.Clear();
            behaviours.RemoveAll(m => m.destroyed);
        }

        /// <summary>Tells every running script that the application was paused or resumed.</summary>
        public static void Pause(bool paused)
        {
            foreach (var m in behaviours.ToList().Where(m => m.live))
                Call(m, "OnApplicationPause", paused);
        }

        /// <summary>Runs a component's [ContextMenu] command, as the editor's menu would.</summary>
        public static void ContextMenu(MonoBehaviour target, string item)
        {
            var method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == item);
            method.Invoke(target, null);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            var stack = new Stack<Transform>(roots.Select(g => g.transform).Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--)
                    stack.Push(t.children[i]);
            }
        }

        static void Send(string message)
        {
            foreach (var m in behaviours.ToList())
                if (m.live && m.started && !m.destroyed)
                    Call(m, message);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name), out var found))
                return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name)] = found;
        }

        static void Call(MonoBehaviour m, string message, params object[] args)
        {
            try
            {
                FindMethod(m.GetType(), message, args.Length)?.Invoke(m, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { routine = routine, owner = owner, methodName = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            if (!c.routine.MoveNext())
                c.done = true;
            else
                c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        /// <summary>Wakes (Awake, OnEnable) or sends OnDisable to the scripts of go and its children as their activity changed.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go == null || !go.inScene)
                return;
            bool active = go.activeInHierarchy;
            foreach (var m in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!m.awoken && active)
                {
                    m.awoken = true;
                    Call(m, "Awake");
                }
                bool live = active && m.enabled && !m.destroyed;
                if (live != m.live)
                {
                    m.live = live;
                    Call(m, live ? "OnEnable" : "OnDisable");
                }
            }
            foreach (var child in go.transform.children.ToList())
                Refresh(child.gameObject);
        }

        static void DestroyNow(Object o)
        {
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToList())
                    DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList())
                    DestroyNow(c);
                if (go.transform.parentRef != null)
                    go.transform.parentRef.children.Remove(go.transform);
                roots.Remove(go);
                go.destroyed = true;
            }
            else if (o is Component c && !c.destroyed)
            {
                if (c is MonoBehaviour m)
                {
                    if (m.live)
                        Call(m, "OnDisable");
                    if (m.awoken)
                        Call(m, "OnDestroy");
                    m.live = false;
                }
                c.destroyed = true;
                if (!(c is Transform))
                    c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Copies a game object (or a component's game object) with its whole hierarchy; references into the copy point into the copy.</summary>
        internal static Object Clone(Object original, Transform parent)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, map);
            foreach (var kv in map.Where(kv => kv.Key is Component).ToList())
                CopyFields(kv.Key, kv.Value, map);
            copy.name = source.name + "(Clone)";
            roots.Add(copy);
            if (parent != null)
                copy.transform.SetParent(parent, false);
            Refresh(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false, source.transform is RectTransform) { tag = source.tag };
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentRef = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            CopyFields(source, go, map);
            return go;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Object) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Copyable(f.FieldType))
                        f.SetValue(to, Copy(f.GetValue(from), map));
        }

        /// <summary>
        /// Fields of other reference types, such as [Serializable] classes, are not copied and keep
        /// what the new instance's constructor gave them, whereas Unity's Instantiate copies
        /// [Serializable] class fields by value.
        /// </summary>
        static bool Copyable(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || t.IsArray && Copyable(t.GetElementType())
            || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0]);

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array array)
            {
                var a = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    a.SetValue(Copy(array.GetValue(i), map), i);
                return a;
            }
            if (value is IList list)
            {
                var l = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    l.Add(Copy(item, map));
                return l;
            }
            return value;
        }
    }
}
