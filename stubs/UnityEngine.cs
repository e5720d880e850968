// Plain stand-in for the Unity engine, which is not rebuilt: only the members that src/ calls, plus the
// frame loop (Engine) that the start in host/ runs. Nothing renders and no sound is heard.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Unity copies the whole hierarchy, any kind of Object, and the rotation; here the
        /// original must be a GameObject, rotation is ignored, and only its own components other
        /// than Transform are copied field by field, with no children.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            foreach (Component c in source.components)
                if (!(c is Transform))
                    copy.Add((Component)c.MemberwiseClone());
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Only a null reference is false here, whereas Unity also treats a destroyed object as
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent; a newly active object gets Awake in the
        /// next frame.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unity also accepts a path with slashes; here only the exact name of an active object
        /// matches, the first in creation order.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(System.Type type) => Add((Component)System.Activator.CreateInstance(type));

        internal Component Add(Component c)
        {
            c.gameObject = this;
            // Unity calls Awake at once when a script is added to an active object; here it waits
            // for the next frame's Woken.
            if (c is MonoBehaviour b) b.awake = b.started = false;
            components.Add(c);
            return c;
        }

        // Awake runs once, in the first frame that finds the object active.
        internal void Woken()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && !b.awake)
                {
                    b.awake = true;
                    Engine.Send(b, "Awake");
                }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.calls.Add(new Engine.Call { target = this, method = methodName, time = time, rate = repeatRate });
        public void CancelInvoke(string methodName) => Engine.calls.RemoveAll(c => c.target == this && c.method == methodName);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Parent rotation and scale are ignored, so world position is the sum of local
            // positions up the chain, unlike Unity.
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];
        public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x}, {y}, {z})";

        // Steps at most maxDistanceDelta towards target, and returns target itself once within reach.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float length = (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
        }
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity;
    }

    public struct Color
    {
        public float r, g, b, a;
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public class Rigidbody : Component { public bool isKinematic; }
    public class Sprite : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class TextMesh : Component { public string text; }

    public class GUIText : Behaviour
    {
        public string text;
        public int fontSize;
        public Color color;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound: " + name);
        }

        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unity returns the camera tagged MainCamera; this takes the first active object with any
        /// Camera.
        /// </summary>
        public static Camera main => Engine.Objects.Find(o => o.activeInHierarchy && o.GetComponent<Camera>())?.GetComponent<Camera>();

        // A plain mapping: the camera's position is the middle of the view, one screen wide and high.
        public Vector3 WorldToViewportPoint(Vector3 p) =>
            new Vector3(0.5f + (p.x - transform.position.x) / Screen.width, 0.5f + (p.y - transform.position.y) / Screen.height, p.z - transform.position.z);
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // There is no keyboard here.
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public class HideInInspectorAttribute : System.Attribute { }

    public static class Application
    {
        // The start opens the scene after the frame.
        public static void LoadLevel(string name) => Engine.NextScene = name;
    }

    // Ints and strings, kept in a small text file (key, type, value a line) so progress stays between runs.
    public static class PlayerPrefs
    {
        const string FilePath = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] parts = line.Split('\t');
                        values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : parts[2];
                    }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Values.Clear();
            Set(null, null);
        }

        /// <summary>
        /// Every set rewrites the whole file at once, whereas Unity writes to disk on Save or quit.
        /// </summary>
        static void Set(string key, object value)
        {
            if (key != null) Values[key] = value;
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> p in values)
                lines.Add(p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    // The engine's frame loop, run by the start: Awake, Start, Update, due Invokes and LateUpdate.
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string NextScene;
        internal static readonly List<Call> calls = new List<Call>();

        internal class Call
        {
            internal MonoBehaviour target;
            internal string method;
            internal float time, rate;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (GameObject o in Objects.ToArray()) o.Woken();
            Each("Start");
            Each("Update");
            // A repeating call runs once for each of its intervals that the frame has passed.
            foreach (Call c in calls.ToArray())
                for (c.time -= deltaTime; c.time <= 0 && calls.Contains(c);)
                {
                    if (c.rate > 0) c.time += c.rate;
                    else calls.Remove(c);
                    Send(c.target, c.method);
                }
            Each("LateUpdate");
        }

        // Start runs once before a behaviour's first Update.
        static void Each(string message)
        {
            foreach (GameObject o in Objects.ToArray())
                foreach (Component c in o.components.ToArray())
                    if (c is MonoBehaviour b && b.enabled && b.awake && o.activeInHierarchy && (message == "Start") != b.started)
                    {
                        b.started = true;
                        Send(b, message);
                    }
        }

        internal static void Send(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);

        public static void CloseScene()
        {
            // Objects are dropped without OnDisable or OnDestroy, both of which Unity sends when a
            // scene unloads.
            Objects.Clear();
            calls.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;
    }
    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement { }
