// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems); not the engine.
// Only what the game's scripts, the start and the tests call, run the way Unity runs scripts:
// Engine.Frame(dt) advances one frame, Engine.Run(seconds) runs frames at 60 a second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator *(Vector2 a, float k) => new Vector2(a.x * k, a.y * k);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public static Vector3 MoveTowards(Vector3 from, Vector3 to, float maxDelta)
        {
            Vector3 d = to - from;
            return d.magnitude <= maxDelta ? to : from + d * (maxDelta / d.magnitude);
        }
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    /// <summary>
    /// Identity here is the default all-zero struct, unlike Unity, whose identity is (0, 0, 0, 1).
    /// </summary>
    public struct Quaternion { public static Quaternion identity => new Quaternion(); }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
        public static float Ceil(float f) => MathF.Ceiling(f);
        public static float Log10(float f) => (float)Math.Log10(f);
        public static float Clamp(float v, float min, float max) => Math.Max(min, Math.Min(max, v));
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Random
    {
        /// <summary>
        /// The generator starts from seed 0, so every run draws the same numbers, unlike Unity,
        /// which picks a varying seed at startup.
        /// </summary>
        static System.Random _random = new System.Random(0);
        public static void InitState(int seed) { _random = new System.Random(seed); }
        public static float value => (float)_random.NextDouble();
        public static float Range(float min, float max) => min + (max - min) * value;
        public static int Range(int min, int max) => max > min ? _random.Next(min, max) : min;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        /// <summary>
        /// Values between keys are joined by straight lines here, unlike Unity, which interpolates
        /// with each key's tangents.
        /// </summary>
        public float Evaluate(float t)
        {
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time)
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
            return keys[keys.Length - 1].value;
        }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspectorAttribute : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Copies a GameObject with its children and its components' fields; references into the
        /// copied hierarchy point at the copy. The copy is in the scene and runs.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = GameObject.Copy((GameObject)original, null, map);
            copy.name += "(Clone)";
            // Rotation is ignored, and the position goes into localPosition, which equals the
            // world position only because the copy has no parent; Unity applies both.
            copy.transform.localPosition = position;
            Object Map(Object o) => o != null && map.TryGetValue(o, out Object m) ? m : o;
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v is Object o) f.SetValue(c, Map(o));
                        if (!(v is Object[] a)) continue;
                        var b = (Object[])a.Clone();
                        for (int i = 0; i < b.Length; i++) b[i] = Map(b[i]);
                        f.SetValue(c, b);
                    }
            copy.Refresh();
            return copy;
        }

        /// <summary>Takes the object out of the scene at the end of the frame.</summary>
        public static void Destroy(Object o) { if (o is GameObject g) Engine.doomed.Add(g); }

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool asset, _active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            all.Add(this);
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
        }

        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && !destroyed && (transform._parent == null ? !asset : transform._parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_active == value) return;
            _active = value;
            Refresh();
        }

        /// <summary>Runs Awake, OnEnable and OnDisable down the hierarchy as its active state changes.</summary>
        internal void Refresh()
        {
            foreach (Component c in components.ToArray()) (c as Behaviour)?.Refresh();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Refresh();
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            (c as Behaviour)?.Refresh();
            return c;
        }

        /// <summary>
        /// Scripts without the method are skipped silently here, while Unity's default SendMessage
        /// logs an error when no script receives it.
        /// </summary>
        public void SendMessage(string method)
        {
            foreach (MonoBehaviour m in GetComponents<MonoBehaviour>()) m.Send(method);
        }

        internal static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var n = new GameObject(g.name) { tag = g.tag, _active = g._active };
            n.components.Clear();
            foreach (Component c in g.components)
            {
                Component k = c.Clone(n);
                map[c] = k;
                n.components.Add(k);
            }
            map[g] = n;
            n.transform = (Transform)map[g.transform];
            n.transform.children = new List<Transform>();
            n.transform._parent = parent;
            parent?.children.Add(n.transform);
            foreach (Transform child in g.transform.children) Copy(child.gameObject, n.transform, map);
            return n;
        }

        internal void Kill()
        {
            List<GameObject> tree = Tree().ToList();
            foreach (GameObject g in tree) g.destroyed = true;
            Refresh();
            foreach (MonoBehaviour m in tree.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.awoken)) m.Send("OnDestroy");
            transform._parent?.children.Remove(transform);
            all.RemoveAll(g => g.destroyed);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        internal virtual Component Clone(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 position
        {
            // Only the parent's position is added: parent scale and rotation are ignored, unlike
            // Unity's world position.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
            gameObject.Refresh();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        /// <summary>
        /// The rect is a fixed 100 by 100 field, not worked out from anchors and size as in Unity.
        /// </summary>
        public Rect rect = new Rect(0, 0, 100, 100);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, live;

        public bool enabled { get => _enabled; set { _enabled = value; Refresh(); } }

        internal void Refresh()
        {
            bool on = gameObject.activeInHierarchy;
            if (on && !awoken)
            {
                awoken = true;
                Send("Awake");
                on = gameObject.activeInHierarchy;
            }
            on &= _enabled;
            if (on == live) return;
            live = on;
            Switched(on);
        }

        internal virtual void Send(string message, object arg = null) { }
        internal virtual void Switched(bool on) { }
        internal override Component Clone(GameObject owner)
        {
            var b = (Behaviour)base.Clone(owner);
            b.awoken = b.live = false;
            return b;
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
        internal IEnumerator routine;
        internal bool done;
        object _wait;
        double _resumeAt;

        internal void Step()
        {
            if (done || Time.now < _resumeAt || _wait is Coroutine c && !c.done) return;
            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception e)
            {
                done = true;
                Debug.LogException(e);
            }
            if (done) return;
            _wait = routine.Current;
            if (_wait is WaitForSeconds w) _resumeAt = Time.now + w.seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            routines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine c) { if (c != null) c.done = true; }
        public void StopAllCoroutines() { foreach (Coroutine c in routines) c.done = true; }

        internal void Tick()
        {
            foreach (Coroutine c in routines.ToArray()) c.Step();
            routines.RemoveAll(c => c.done);
        }

        /// <summary>Calls the script's own message method, if it has one; an exception is logged, as Unity does.</summary>
        internal override void Send(string message, object arg = null)
        {
            if (!methods.TryGetValue((GetType(), message), out MethodInfo m))
                methods[(GetType(), message)] = m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                if (m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null) is IEnumerator e)
                    StartCoroutine(e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal override void Switched(bool on)
        {
            Send(on ? "OnEnable" : "OnDisable");
            if (!gameObject.activeInHierarchy) StopAllCoroutines();
        }

        internal override Component Clone(GameObject owner)
        {
            var m = (MonoBehaviour)base.Clone(owner);
            m.started = false;
            m.routines = new List<Coroutine>();
            return m;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    /// <summary>
    /// No gravity, mass or drag: only velocity moves the body, unlike Unity, where a dynamic body
    /// also falls by gravity.
    /// </summary>
    public class Rigidbody2D : Component { public Vector2 velocity; }
    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1), offset;
        internal Vector3 Scaled(Vector2 v) => new Vector3(Math.Abs(v.x * transform.localScale.x), Math.Abs(v.y * transform.localScale.y));
        internal Vector3 Center => transform.position + new Vector3(offset.x * transform.localScale.x, offset.y * transform.localScale.y);
    }

    public class Material { public Vector2 mainTextureScale = new Vector2(1, 1); }
    public class Renderer : Component { public Material material = new Material(); }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Vector2 size = new Vector2(1, 1);
        /// <summary>
        /// Bounds here are the size field times local scale, centred on the position, while Unity
        /// derives them from the sprite and the whole transform.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y));
    }

    public struct AnimatorStateInfo { public float length, normalizedTime; }

    /// <summary>Every state lasts <see cref="length"/> seconds; time runs from the last Play, SetBool or enabling.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1, length = 1;
        public string state = "";
        internal float time;
        Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void Play(string stateName, int layer = -1, float normalizedTime = 0)
        {
            state = stateName;
            time = normalizedTime * length;
        }
        /// <summary>
        /// No controller runs here: bools are stored but never move the state, which changes only
        /// through Play.
        /// </summary>
        public void SetBool(string name, bool value) { _bools[name] = value; time = 0; }
        public bool GetBool(string name) => _bools.TryGetValue(name, out bool v) && v;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { length = length, normalizedTime = time / length };
        internal override void Switched(bool on) { if (on) time = 0; }
        internal override Component Clone(GameObject owner)
        {
            var a = (Animator)base.Clone(owner);
            a._bools = new Dictionary<string, bool>(_bools);
            return a;
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying never turns false again here, unlike Unity, where it clears once the clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
        public Ray ScreenPointToRay(Vector3 p)
        {
            // The camera is taken as orthographic and unrotated, unlike Unity, which uses its
            // projection and rotation; the ray starts at the camera's depth rather than the near
            // plane.
            float k = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z), Vector3.forward);
        }
    }

    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
        internal static double now;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode key;
        public static bool anyKeyDown { get; internal set; }
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode k) => key == k;
    }

    public static class Screen { public static int width = 1024, height = 768; }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only and vanish with the process, unlike Unity, which writes them
        /// to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e)
        {
            Console.Error.WriteLine(e);
            Engine.errors.Add(e);
        }
    }

    public static class Application
    {
        /// <summary>
        /// A fixed value here, not the identifier set in the project.
        /// </summary>
        public static string bundleIdentifier = "com.Company.ProductName";
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
        /// <summary>
        /// Nothing exits here: the quit flag only stops Engine.Run from running more frames,
        /// whereas Unity closes the player.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    /// <summary>Art is missing: each path loads a blank placeholder prefab named after it.</summary>
    public static class Resources
    {
        internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        public static Object Load(string path, Type type)
        {
            // The type argument is ignored; a path with no asset still gives a placeholder, where
            // Unity returns null.
            if (!loaded.TryGetValue(path, out Object o)) loaded[path] = o = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { asset = true };
            return o;
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static List<(Vector3 from, Vector3 to)> lines = new List<(Vector3, Vector3)>();
        public static void DrawLine(Vector3 from, Vector3 to)
        {
            lines.Add((from, to));
            Debug.Log($"Gizmos.DrawLine {from} {to}");
        }
    }

    public interface ILocalUser { bool authenticated { get; } }

    /// <summary>The sign-in service: no player is signed in.</summary>
    public static class Social
    {
        internal class User : ILocalUser { public bool authenticated { get; internal set; } }
        internal static readonly User user = new User();
        public static ILocalUser localUser => user;
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log($"Social.ReportScore {board} {score}");
            callback(false);
        }
        public static void ReportProgress(string achievement, double progress, Action<bool> callback)
        {
            Debug.Log($"Social.ReportProgress {achievement} {progress}");
            callback(false);
        }
        public static void ShowAchievementsUI() { Debug.Log("Social.ShowAchievementsUI"); }
    }

    /// <summary>The stand-in's own calls: the frame loop, input, prefabs and a clean slate for tests.</summary>
    public static class Engine
    {
        public static bool quit;
        public static readonly List<Exception> errors = new List<Exception>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static float fixedTime;

        /// <summary>Makes an object an asset: it and its children are never in the scene and never run.</summary>
        public static void Prefab(GameObject g) { g.asset = true; }

        /// <summary>A touch at a screen point, seen by the next frame.</summary>
        public static void Touch(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.anyKeyDown = true;
        }

        /// <summary>A key press, seen by the next frame.</summary>
        public static void Press(KeyCode key)
        {
            Input.key = key;
            Input.anyKeyDown = true;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0 && !quit; i--) Frame(1 / 60f);
        }

        public static void Frame(float dt)
        {
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
            {
                Send("FixedUpdate");
                Physics();
            }
            for (List<MonoBehaviour> pending; (pending = Live<MonoBehaviour>().Where(m => !m.started).ToList()).Count > 0;)
                foreach (MonoBehaviour m in pending.Where(m => m.live && !m.started))
                {
                    m.started = true;
                    m.Send("Start");
                }
            Send("Update");
            foreach (MonoBehaviour m in Live<MonoBehaviour>()) m.Tick();
            foreach (Animator a in Live<Animator>()) a.time += Time.deltaTime * a.speed;
            DG.Tweening.Tweener.Update(Time.deltaTime);
            Input.anyKeyDown = false;
            Input.key = KeyCode.None;
            foreach (GameObject g in doomed.ToArray()) g.Kill();
            doomed.Clear();
        }

        internal static List<T> Live<T>() =>
            GameObject.all.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => !(c is Behaviour b) || b.live).ToList();

        static void Send(string message)
        {
            foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (m.live && m.started) m.Send(message);
        }

        /// <summary>Bodies move by their velocity; two boxes that start to overlap call OnTriggerEnter2D on both.</summary>
        static void Physics()
        {
            foreach (Rigidbody2D r in Live<Rigidbody2D>()) r.transform.position += (Vector3)(r.velocity * Time.fixedDeltaTime);
            List<BoxCollider2D> boxes = Live<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Vector3 d = a.Center - b.Center, s = a.Scaled(a.size) + b.Scaled(b.size);
                    // Any two live boxes are tested here, with no trigger flag or rigidbody needed
                    // and no push-back, unlike Unity, which sends OnTriggerEnter2D only when one
                    // is a trigger and a Rigidbody2D is involved.
                    if (Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y) now.Add((a, b));
                }
            var entered = now.Where(p => !touching.Contains(p)).ToList();
            touching = now;
            foreach ((BoxCollider2D a, BoxCollider2D b) in entered)
            {
                foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>()) if (m.live) m.Send("OnTriggerEnter2D", b);
                foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>()) if (m.live) m.Send("OnTriggerEnter2D", a);
            }
        }

        /// <summary>Destroys the scene and clears the engine's and the other stand-ins' state.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.Where(g => g.transform._parent == null && !g.asset).ToList()) g.Kill();
            GameObject.all.Clear();
            doomed.Clear();
            touching.Clear();
            errors.Clear();
            Resources.loaded.Clear();
            Gizmos.lines.Clear();
            PlayerPrefs.DeleteAll();
            Random.InitState(0);
            Time.now = fixedTime = 0;
            Time.timeScale = 1;
            quit = Input.anyKeyDown = false;
            Social.user.authenticated = false;
            EventSystems.EventSystem.current = null;
            DG.Tweening.Tweener.running.Clear();
            ChartboostSDK.Chartboost.cached.Clear();
            AdColony.zones = new string[0];
            PurchaserManager.Purchaser.paid = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite, overrideSprite;
    }

    public class Text : Behaviour { public string text = ""; }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;
        internal override void Switched(bool on) { if (on) current = this; }
    }
}
