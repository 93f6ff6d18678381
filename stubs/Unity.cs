// Stand-in for the Unity engine (UnityEngine and its UI, AI and SceneManagement parts), which this
// machine lacks: only the members that the game scripts and the host call. Nothing is drawn or
// played. The host builds scenes from code and calls Engine.Frame to run one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's loop: Start, Update, agents, triggers, coroutines, destroys, scene loads.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, float>> dying = new List<KeyValuePair<Object, float>>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static int frame;

        /// <summary>Runs one frame of the given seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float seconds = 1 / 30f)
        {
            frame++;
            // A fixed step: deltaTime is the given seconds times timeScale, not measured time as
            // in Unity.
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.real += seconds;
            var scripts = Components<MonoBehaviour>();
            foreach (var b in scripts)
                if (b.Runs() && !b.started) { b.started = true; b.Send("Start"); }
            foreach (var b in scripts)
                if (b.Runs() && b.started) b.Send("Update");
            foreach (var a in Components<AI.NavMeshAgent>()) a.Move(Time.deltaTime);
            Triggers();
            foreach (var c in routines.ToArray()) c.Step();
            foreach (var d in dying.ToArray())
                if (d.Value <= Time.now) { dying.Remove(d); Kill(d.Key); }
            SceneManager.EndFrame();
            Input.Clear();
        }

        static void Triggers()
        {
            var all = Components<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in all)
                foreach (var b in all)
                    if (a.isTrigger && a.gameObject != b.gameObject && (!b.isTrigger || a.id < b.id) && a.Overlaps(b))
                        now.Add((a, b));
            foreach (var p in now)
                if (!touching.Contains(p) && p.Item1 != null && p.Item2 != null)
                {
                    Send(p.Item1.gameObject, p.Item2);
                    Send(p.Item2.gameObject, p.Item1);
                }
            touching = now;
        }

        static void Send(GameObject g, Collider other)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
                if (b.Runs()) b.Send("OnTriggerEnter", other);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeInHierarchy);

        internal static List<T> Components<T>() => Live().SelectMany(o => o.components.OfType<T>()).ToList();

        internal static void Kill(Object o)
        {
            if (o == null) return;
            // A destroyed component is only flagged and stays in its object's list, so
            // GetComponent still returns it (equal to null), whereas Unity removes it.
            if (!(o is GameObject g)) { o.destroyed = true; return; }
            foreach (Transform t in g.transform) Kill(t.gameObject);
            g.transform.parent = null;
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            objects.Remove(g);
        }

        internal static void Unload()
        {
            foreach (var o in objects.ToArray())
                if (o.transform.parent == null && !o.kept) Kill(o);
        }
    }

    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        public string name;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, null) || a.destroyed ? ReferenceEquals(b, null) || b.destroyed : !ReferenceEquals(b, null) && !b.destroyed && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj, float t = 0) => Engine.dying.Add(new KeyValuePair<Object, float>(obj, Time.now + t));

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        /// <summary>Copies the object, its children and components; fields that point inside the original point into the copy.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var k in map.Values.OfType<Component>()) Remap(k, map);
            copy.Wake();
            return copy;
        }

        static GameObject Clone(GameObject o, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(o.name) { tag = o.tag, active = o.active };
            map[o] = g;
            map[o.transform] = g.transform;
            g.transform.parent = parent;
            g.transform.localPosition = o.transform.localPosition;
            g.transform.localRotation = o.transform.localRotation;
            foreach (var c in o.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private ones included, while Unity's
                // Instantiate copies only serialized fields and leaves the others at their initial
                // values.
                var k = c.Copy();
                k.gameObject = g;
                if (k is MonoBehaviour b) b.awake = b.started = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform t in o.transform) Clone(t.gameObject, g.transform, map);
            return g;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (v is IList l)
                    {
                        var k = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(f.FieldType, v);
                        for (int i = 0; i < k.Count; i++)
                            if (k[i] is Object e && map.TryGetValue(e, out var m)) k[i] = m;
                        f.SetValue(c, k);
                    }
                }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        internal bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            // No OnEnable or OnDisable is sent here, unlike Unity; only a first Awake can follow.
            Wake();
        }

        // Awake runs once, when the object is first active in the hierarchy.
        internal void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                if (!b.awake) { b.awake = true; b.Send("Awake"); }
            foreach (Transform t in transform) t.gameObject.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            // As the engine's serializer does, a public list or array starts empty, not null.
            foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(c) == null))
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            components.Add(c);
            Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            transform.Tree().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal bool Runs() => !destroyed && enabled && gameObject.activeInHierarchy;

        // Engine messages are private methods found by name; an exception is logged, as the engine does.
        internal void Send(string message, params object[] args)
        {
            var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.Log(e); }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, it = routine };
            Engine.routines.Add(c);
            c.Next();
            return c;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator it;
        float until;
        bool real;
        int frame;

        internal void Step()
        {
            // Coroutines stop only when the owner is destroyed; in Unity, deactivating the owner's
            // object stops them too.
            if (owner == null) Engine.routines.Remove(this);
            else if (Engine.frame > frame && (real ? Time.real : Time.now) >= until) Next();
        }

        // Runs to the next yield.
        internal void Next()
        {
            frame = Engine.frame;
            bool more;
            try { more = it.MoveNext(); }
            catch (Exception e) { Debug.Log(e); more = false; }
            if (!more) { Engine.routines.Remove(this); return; }
            var w = it.Current as WaitForSeconds;
            real = w is WaitForSecondsRealtime;
            until = w == null ? 0 : (real ? Time.real : Time.now) + w.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) { }
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        // Keeps the local position and rotation.
        public Transform parent
        {
            get => _parent;
            // Unity's parent setter keeps the world position instead, so code moving objects
            // between parents sees other positions here.
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.SelectMany(c => c.Tree()));
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        internal static Vector3 right => new Vector3(1, 0, 0);
        internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
        internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        internal Vector3 normalized => magnitude > 1e-5f ? this / magnitude : new Vector3();
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var v = target - current;
            return v.magnitude <= maxDistanceDelta ? target : current + v / v.magnitude * maxDistanceDelta;
        }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            axis = axis.normalized;
            double h = angle * Math.PI / 360;
            float s = (float)Math.Sin(h);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
        }

        // Z, then X, then Y, as the engine applies Euler angles.
        public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        internal static Quaternion LookRotation(Vector3 d) =>
            Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>
        /// System.Random gives a different sequence for a seed than Unity's generator does.
        /// </summary>
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        internal static float now, real;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) => Console.Error.WriteLine("DrawLine " + start + " -> " + end);
    }

    public class SerializeField : Attribute { }

    public class ScriptableObject : Object { }

    /// <summary>A box around its transform.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal bool Holds(Vector3 p)
        {
            for (int i = 0; i < 3; i++)
                if (Math.Abs(p[i] - transform.position[i]) > size[i] / 2) return false;
            return true;
        }

        internal bool Overlaps(Collider o)
        {
            for (int i = 0; i < 3; i++)
                if (Math.Abs(o.transform.position[i] - transform.position[i]) >= (size[i] + o.size[i]) / 2) return false;
            return true;
        }

        // Distance along the ray to the box, or -1.
        internal float Hit(Ray r)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = r.origin[i], d = r.direction[i], lo = transform.position[i] - size[i] / 2, hi = lo + size[i];
                if (d == 0)
                {
                    if (o < lo || o > hi) return -1;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest active collider hit within maxDistance, skipping one that holds the origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (var c in Engine.Components<Collider>())
            {
                float t = c.Hit(ray);
                if (t >= 0 && t <= best && !c.Holds(ray.origin))
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        internal override Component Copy()
        {
            var a = (Animator)base.Copy();
            a.bools = new Dictionary<string, bool>(bools);
            return a;
        }
    }

    /// <summary>A top view looking straight down, 0.05 units a pixel.</summary>
    public class Camera : Behaviour
    {
        const float unit = 0.05f;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// Fixed to a top view from the camera's position, ignoring its rotation and projection,
        /// unlike Unity.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos) =>
            new Ray(transform.position + new Vector3((pos.x - Screen.width / 2f) * unit, 0, (pos.y - Screen.height / 2f) * unit), Vector3.down);

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3((p.x - transform.position.x) / unit + Screen.width / 2f, (p.z - transform.position.z) / unit + Screen.height / 2f, transform.position.y - p.y);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 here; Unity reports the real screen.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum KeyCode { None, Escape }

    public struct Touch { }

    /// <summary>Set by the host for the next frame; the keys, the button and the touches are cleared after it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonUp;
        public static KeyCode keyDown;
        public static Touch[] touches = new Touch[0];
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
        /// <summary>
        /// Only button 0 reports here; Unity tracks every mouse button.
        /// </summary>
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseButtonUp;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        internal static void Clear()
        {
            mouseButtonUp = false;
            keyDown = KeyCode.None;
            touches = new Touch[0];
        }
    }

    /// <summary>Saved to PlayerPrefs.txt beside the built program.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only int values exist here; Unity also stores floats and strings and keeps them in a
        /// platform store rather than this file.
        /// </summary>
        static readonly string file = Application.dataPath + "/PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static int GetInt(string key) => Prefs.TryGetValue(key, out int v) ? v : 0;
        public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder of the running program, without a trailing slash; Unity points at the game's
        /// data folder.
        /// </summary>
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/');
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        public static string unityVersion => "stand-in";
    }

    /// <summary>Reads Resources/ beside the built program: p.json for an asset, p.mat for a material.</summary>
    public static class Resources
    {
        static string Full(string path) => Application.dataPath + "/Resources/" + path;

        /// <summary>
        /// Reads a JSON file beside the program; Unity loads from the built Resources assets.
        /// </summary>
        public static T Load<T>(string path) where T : Object =>
            File.Exists(Full(path) + ".json") ? JsonSerializer.Deserialize<T>(File.ReadAllText(Full(path) + ".json"), new JsonSerializerOptions { IncludeFields = true }) : null;

        public static Object Load(string path) => File.Exists(Full(path) + ".mat") ? new Material { name = Path.GetFileName(path) } : null;
    }

    // Holders only: nothing is drawn or played.
    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Gives a new shader for any name, unlike Unity, which returns null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
        public Mesh sharedMesh => mesh;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        /// <summary>
        /// Returns the shared material itself, creating one if none; Unity's material gives a
        /// per-renderer copy, so edits here change sharedMaterial.
        /// </summary>
        public Material material => sharedMaterial ??= new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour { }

    /// <summary>The Android bridge: there is no Android activity here, so each call is only written to the log.</summary>
    public class AndroidJavaObject
    {
        readonly string name;
        public AndroidJavaObject(string className) { name = className; }
        /// <summary>
        /// Returns a new logging object whatever the field, so a T other than AndroidJavaObject
        /// fails the cast; Unity reads the Java field's value.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(name + "." + fieldName);
        public void Call(string methodName, params object[] args) => Debug.Log("Android " + name + "." + methodName + "(" + string.Join(", ", args) + ")");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Moves straight over the ground at speed while not stopped, facing its way.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, acceleration = 8, angularSpeed = 120;
        public bool isStopped;
        Vector3 destination;
        bool moving;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            moving = true;
            return true;
        }

        /// <summary>
        /// Straight-line horizontal distance here, not distance along a path.
        /// </summary>
        public float remainingDistance => moving ? Way().magnitude : 0;

        Vector3 Way() => new Vector3(destination.x - transform.position.x, 0, destination.z - transform.position.z);

        /// <summary>
        /// Moves in a straight line at full speed and turns at once; acceleration, angularSpeed,
        /// obstacles and the navmesh are ignored, unlike Unity, which plans a path and accelerates.
        /// </summary>
        internal void Move(float dt)
        {
            var way = Way();
            if (!enabled || isStopped || !moving) return;
            if (way.magnitude > 0) transform.rotation = Quaternion.LookRotation(way);
            if (way.magnitude <= speed * dt)
            {
                transform.position += way;
                moving = false;
            }
            else transform.position += way.normalized * speed * dt;
        }
    }

    public class NavMeshObstacle : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component { }

    public class Slider : Component
    {
        public enum Direction { LeftToRight, RightToLeft }
        public float value;
        public Direction direction;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    /// <summary>LoadScene takes effect at the end of the frame; sceneLoaded lets the host build the scene.</summary>
    public static class SceneManager
    {
        static string loading;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static void LoadScene(string sceneName) => loading = sceneName;

        internal static void EndFrame()
        {
            if (loading == null) return;
            var name = loading;
            loading = null;
            Engine.Unload();
            sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
        }
    }
}
