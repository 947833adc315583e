// Stand-in for the Unity engine (UnityEngine): only the types and members the UI scripts in 001_part/src call.
// Objects hold their values; no scene or prefab file exists, so Resources.Load gives blank placeholders that grow the
// components and children asked of them. The host program SelvaVelUI drives the frames (Start, Update, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string m_name = "";
        internal bool destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        // A copy of the object's whole GameObject tree with its components; references inside the tree point at the copies.
        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = src.CopyTree(map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                    ((Component)pair.Value).CopyFieldsFrom(c, map);
            copy.name = src.name + "(Clone)";
            Vector3 world = src.transform.position;
            if (parent != null) copy.transform.SetParent(parent, false);
            else SceneManagement.Scene.roots.Add(copy);
            if (instantiateInWorldSpace) copy.transform.position = world;
            copy.Wake();
            return (T)map[original];
        }

        /// <summary>
        /// Destruction takes effect at once in this stub, so the object compares equal to null
        /// right after the call; Unity delays actual destruction until after the current Update
        /// loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                if (c is MonoBehaviour mb && mb.awoken) mb.CallMessage("OnDestroy");
            }
            else obj.destroyed = true;
        }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        // There is only one scene, so nothing is unloaded anyway.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool placeholder;
        private bool m_active = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            var t = new Transform();
            t.gameObject = this;
            components.Add(t);
            if (inScene) SceneManagement.Scene.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy { get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool inScene
        {
            get { Transform t = transform; while (t.parent != null) t = t.parent; return SceneManagement.Scene.roots.Contains(t.gameObject); }
        }

        public void SetActive(bool value)
        {
            m_active = value;
            // Only Awake is sent on activation here; Unity also calls OnEnable and OnDisable when
            // an object is switched on or off, and this stub sends neither.
            if (value) Wake();
        }

        // Finds an active object of the scene by name, or by path from a root when the name holds '/'.
        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.TrimStart('/').Split('/', 2);
                foreach (var root in SceneManagement.Scene.roots.ToArray())
                    if (root.name == parts[0] && root.activeSelf)
                    {
                        Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (var root in SceneManagement.Scene.roots.ToArray())
                foreach (var go in root.Tree())
                    if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            // Unity leaves a newly added behaviour's reference fields null, but here they are
            // filled with placeholder objects before Awake runs.
            if (c is MonoBehaviour mb) Placeholders.Fill(mb);
            Wake();
            return c;
        }

        // A placeholder stands for a prefab that is not there: it is given the component asked of it.
        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            // Unity returns null when the component is missing, and here so does any object that
            // is not a placeholder.
            if (placeholder && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
                return (T)(object)AddComponent(typeof(T));
            return default(T);
        }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var go in Tree())
                if (includeInactive || go.activeInHierarchy)
                    foreach (var c in go.components) if (c is T t) return t;
            return placeholder ? GetComponent<T>() : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Tree().Where(go => includeInactive || go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        // Calls the named method on every behaviour of this object that has it.
        public void SendMessage(string methodName)
        {
            // A method that no behaviour has is skipped silently here, whereas Unity by default
            // logs an error when a message finds no receiver.
            foreach (var mb in components.OfType<MonoBehaviour>().ToArray()) mb.CallMessage(methodName);
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var go in child.gameObject.Tree()) yield return go;
        }

        // Awake for each behaviour that joins the active scene, once.
        internal void Wake()
        {
            if (!activeInHierarchy || !inScene) return;
            foreach (var go in Tree().ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (!mb.awoken && !mb.destroyed) { mb.awoken = true; mb.CallMessage("Awake"); }
            }
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, false) { m_active = m_active, placeholder = placeholder, tag = tag };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyLocal(transform);
            foreach (var c in components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in transform.children)
                child.gameObject.CopyTree(map).transform.SetParent(copy.transform, false);
            return copy;
        }

        internal void DestroyTree()
        {
            transform.SetParent(null, false);
            SceneManagement.Scene.roots.Remove(this);
            foreach (var go in Tree().ToArray())
            {
                go.destroyed = true;
                foreach (var c in go.components.ToArray())
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb && mb.awoken) mb.CallMessage("OnDestroy");
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        // Fields a prefab or scene would hold are copied; references into the copied tree point at the copies.
        internal virtual void CopyFieldsFrom(Component src, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // The engine's own components keep their values and references; a behaviour's awake state is new.
                    if (t == typeof(MonoBehaviour)) continue;
                    bool held = f.FieldType.IsValueType || f.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(f.FieldType);
                    if (t.Assembly == typeof(Component).Assembly ? !held : !Placeholders.Serialized(f)) continue;
                    object v = f.GetValue(src);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                    {
                        var na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out var me)) na.SetValue(me, i);
                        v = na;
                    }
                    f.SetValue(this, v);
                }
        }
    }

    public class Behaviour : Component
    {
        private bool m_enabled = true;
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        private static readonly List<Coroutine> s_running = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            if (co.Step()) s_running.Add(co);
            return co;
        }
        public void StopCoroutine(IEnumerator routine) { s_running.RemoveAll(c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { s_running.Remove(routine); }

        // Host hook: the host calls this once a frame, after Update.
        public static void StepCoroutines()
        {
            foreach (var co in s_running.ToArray())
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy || !co.Step()) s_running.Remove(co);
        }

        // Also the host's hook for Start and Update.
        public void CallMessage(string method)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m == null) continue;
                // As in the engine, an exception in a message is logged and the frame goes on.
                try { m.Invoke(this, null); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
                return;
            }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        private float m_wait;

        // Runs the routine up to its next yield; false once it has ended.
        internal bool Step()
        {
            if (m_wait > 0) { m_wait -= Time.deltaTime; if (m_wait > 0) return true; }
            if (!routine.MoveNext()) return false;
            // Any other yielded value, such as a nested IEnumerator or Coroutine, waits only one
            // frame here, whereas Unity waits for it to finish.
            if (routine.Current is WaitForSeconds w) m_wait = w.seconds;
            return true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform m_parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public int childCount { get { return children.Count; } }
        public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); } set { localEulerAngles = value.eulerAngles; } }
        public Vector3 position
        {
            // The world position is the sum of the local positions up the chain, so a parent's
            // rotation and scale are ignored, unlike in Unity.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (m_parent != null) m_parent.children.Remove(this);
            else SceneManagement.Scene.roots.Remove(gameObject);
            m_parent = p;
            // A null parent leaves the object in no parent's children and out of the scene's
            // roots, so it is no longer in the scene; in Unity it becomes a root of its scene.
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
        }

        // Finds a child by name, or a descendant by a path of names separated by '/'.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        // A placeholder's children are blank until asked for, as the prefab that would hold them is not there.
        public Transform GetChild(int index)
        {
            while (gameObject.placeholder && children.Count <= index)
                new GameObject(name + "_" + children.Count, false) { placeholder = true }.transform.SetParent(this, false);
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        internal void CopyLocal(Transform src)
        {
            localPosition = src.localPosition;
            localScale = src.localScale;
            localEulerAngles = src.localEulerAngles;
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class Renderer : Component
    {
        private bool m_enabled = true;
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        // A blank sprite is one unit square, so the bounds follow the object's scale.
        public virtual Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = new Vector2(1, 1);
        public override Bounds bounds
        {
            // The size field sets the bounds whatever the sprite or draw mode is, while Unity uses
            // size only in Sliced or Tiled mode.
            get { Vector3 s = transform.localScale; return new Bounds(transform.position, new Vector3(s.x * size.x, s.y * size.y, 0)); }
        }
    }

    public class Sprite : Object { }

    public class Collider2D : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var root in SceneManagement.Scene.roots.ToArray())
                    foreach (var cam in root.GetComponentsInChildren<Camera>())
                        if (cam.enabled && cam.tag == "MainCamera") return cam;
                return null;
            }
        }
        // Screen and world share their units here.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 extents { get { return new Vector3(size.x / 2, size.y / 2, size.z / 2); } }
    }

    public struct Vector2
    {
        public float x;
        public float y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        internal Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public static class Mathf
    {
        public static int Abs(int value) { return Math.Abs(value); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
    }

    public static class Time
    {
        // Set by the host each frame to the frame's length.
        public static float deltaTime { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        public static void LogErrorFormat(string format, params object[] args) { Console.Error.WriteLine(format, args); }
    }

    public static class Application
    {
        // The host's folder plays the player's data folder, so StreamingAssets sits beside the host program.
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> s_loaded = new Dictionary<string, GameObject>();

        // No prefab files exist: each path gives one blank placeholder, outside the scene, named after the path's last part.
        public static Object Load(string path)
        {
            if (!s_loaded.TryGetValue(path, out var go))
                s_loaded[path] = go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { placeholder = true };
            return go;
        }
        // The placeholders are kept: they are all that stands for the prefabs.
        public static void UnloadUnusedAssets() { }
    }

    public enum KeyCode
    {
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        BackQuote = 96,
    }

    public static class Input
    {
        private static KeyCode[] s_down = new KeyCode[0];
        private static KeyCode[] s_up = new KeyCode[0];

        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Every axis reads 0 here, whatever its name, whereas Unity throws an ArgumentException
        /// for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return 0f; }
        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }

        // Host hook: the keys that went down and up in the frame about to run.
        public static void SetKeys(KeyCode[] down, KeyCode[] up) { s_down = down; s_up = up; }
    }

    public class AssetBundle : Object
    {
        // No asset bundle ships with the UI.
        public static AssetBundle LoadFromFile(string path) { return null; }
        public T LoadAsset<T>(string name) where T : Object { return null; }
        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles() { return new string[0]; }
    }

    // Fills the fields a prefab or scene would have set with blank placeholder objects.
    internal static class Placeholders
    {
        const int ArrayLength = 10;

        internal static bool Serialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))
                && (f.IsPublic || f.IsDefined(typeof(SerializeField)));
        }

        internal static void Fill(MonoBehaviour mb)
        {
            var levels = new List<Type>();
            for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) levels.Insert(0, t);
            foreach (Type t in levels)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f) || f.IsDefined(typeof(HideInInspector)) || f.GetValue(mb) != null) continue;
                    if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1)
                    {
                        Type e = f.FieldType.GetElementType();
                        if (!typeof(Object).IsAssignableFrom(e) || e.IsAbstract) continue;
                        var arr = Array.CreateInstance(e, ArrayLength);
                        for (int i = 0; i < ArrayLength; i++) arr.SetValue(Make(mb, e, f.Name + " (" + i + ")"), i);
                        f.SetValue(mb, arr);
                    }
                    else if (typeof(Object).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                        f.SetValue(mb, Make(mb, f.FieldType, f.Name));
                }
        }

        static Object Make(MonoBehaviour owner, Type type, string name)
        {
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            // A behaviour already on the owner's object or above it is the one the prefab would point at.
            if (typeof(MonoBehaviour).IsAssignableFrom(type))
                for (Transform t = owner.transform; t != null; t = t.parent)
                    foreach (var c in t.gameObject.components)
                        if (type.IsInstanceOfType(c)) return c;
            var go = new GameObject(name, false) { placeholder = true };
            go.transform.SetParent(owner.transform, false);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            return go.AddComponent(type);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        public GameObject[] GetRootGameObjects() { return roots.ToArray(); }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        private readonly List<Sprite> m_sprites = new List<Sprite>();
        /// <summary>
        /// The sprite list is never filled in this stub, so spriteCount is 0 and GetSprites copies
        /// nothing, unlike a packed Unity atlas.
        /// </summary>
        public int spriteCount { get { return m_sprites.Count; } }
        public int GetSprites(Sprite[] sprites)
        {
            int n = Math.Min(sprites.Length, m_sprites.Count);
            m_sprites.CopyTo(0, sprites, 0, n);
            return n;
        }
    }
}
