// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): a plain stand-in, not a
// rebuild. It holds only what src/ and the example call: one loaded scene of objects, the lifecycle
// calls the scripts rely on, Invoke, coroutines, scene loads and saved prefs. Nothing is rendered,
// simulated or played; EngineLoop is the host's side, which the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine
{
    /// <summary>
    /// The host's side: scene builders by name, the loaded scene's objects and the frame loop.
    /// </summary>
    public static class EngineLoop
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string SceneName;
        internal static string pendingScene;
        internal static double time;
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static bool loading;

        /// <summary>
        /// The old scene's objects go, the builder makes the new ones, then each active object gets
        /// Awake and OnEnable. Start waits for the next frame.
        /// </summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject go in Objects.ToList())
            {
                Remove(go);
            }
            invokes.Clear();
            coroutines.Clear();
            loads.Clear();
            SceneName = name;
            Console.WriteLine("-- scene " + name + " loaded");
            loading = true;
            Scenes[name]();
            loading = false;
            foreach (GameObject go in Objects.Where(o => o.transform.parent == null).ToList())
            {
                Wake(go);
            }
        }

        /// <summary>
        /// One frame: Start for new behaviours, Update, LateUpdate, due Invokes, coroutines, async
        /// loads, then a scene load asked for during the frame.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            Time.deltaTime = deltaTime;
            RunStarts();
            List<MonoBehaviour> started = Behaviours().Where(b => b.started).ToList();
            foreach (string method in new[] { "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour b in started.Where(Live))
                {
                    Call(b, method);
                }
            }
            foreach (var invoke in invokes.Where(i => i.due <= time + 1e-4).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner)
                {
                    Call(invoke.owner, invoke.method);
                }
            }
            foreach (var running in coroutines.ToList())
            {
                AsyncOperation waitFor = running.routine.Current as AsyncOperation;
                if (!running.owner)
                {
                    coroutines.Remove(running);
                }
                else if (waitFor == null || waitFor.isDone)
                {
                    coroutines.Remove(running);
                    Step(running.owner, running.routine);
                }
            }
            foreach (AsyncOperation load in loads.ToList())
            {
                load.Advance();
            }
            if (pendingScene != null)
            {
                LoadScene(pendingScene);
            }
        }

        /// <summary>
        /// Start for each live behaviour that has not had it. A frame runs this before Update, and the
        /// host before it hands on input, which the engine only takes within a frame.
        /// </summary>
        public static void RunStarts()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
            {
                if (Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(Live);
        }

        static bool Live(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, time + delay));
        }

        /// <summary>
        /// Runs the routine to its next yield; it waits a frame, or for an AsyncOperation to finish.
        /// </summary>
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine));
            }
        }

        /// <summary>
        /// Calls a method by name, private ones too. An exception is logged, as the engine does.
        /// </summary>
        internal static bool Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return true;
        }

        /// <summary>
        /// An object that has become active (outside a scene load) gets Awake once and OnEnable, and
        /// so do its active children.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            if (loading || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled)
                {
                    Call(b, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            Objects.Remove(go);
            go.transform.children.ForEach(child => Remove(child.gameObject));
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            // A destroyed object tests false here, but == null stays a plain reference check,
            // unlike Unity, where a destroyed object also compares equal to null.
            return obj != null && !obj.destroyed;
        }

        /// <summary>
        /// Only GameObjects are destroyed here, with their children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Removal happens at once here, and passing a component throws InvalidCastException;
            // Unity accepts components too and delays destruction until after the current update
            // loop.
            EngineLoop.Remove((GameObject)obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.Objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            // Turning an object off runs nothing here, unlike Unity, which calls OnDisable on its
            // enabled behaviours.
            if (!wasActive)
            {
                EngineLoop.Wake(this);
            }
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public Component[] GetComponents()
        {
            return components.ToArray();
        }

        /// <summary>
        /// Unity runs Awake and OnEnable at once on a behaviour added to an active object; here it
        /// gets them only from a later wake, and Start from the next RunStarts.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                received |= EngineLoop.Call(b, methodName);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent { get; private set; }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent)
        {
            // Unlike Unity, the old parent keeps this child in its list, and a null parent throws
            // instead of making the object a root.
            parent = newParent;
            newParent.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = Quaternion.Euler(rotation.eulerAngles.x + eulers.x, rotation.eulerAngles.y + eulers.y, rotation.eulerAngles.z + eulers.z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            EngineLoop.Invoke(this, methodName, time);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.Step(this, routine);
        }
    }

    public class AsyncOperation
    {
        readonly string scene;
        int steps;
        public bool allowSceneActivation = true;

        internal AsyncOperation(string scene)
        {
            this.scene = scene;
        }

        public float progress { get; private set; }

        public bool isDone { get; private set; }

        /// <summary>
        /// Progress climbs 0.1 a frame and holds at 0.9 until activation is allowed.
        /// </summary>
        internal void Advance()
        {
            progress = Math.Min(9, ++steps) / 10f;
            if (allowSceneActivation && steps >= 9)
            {
                progress = 1;
                isDone = true;
                EngineLoop.pendingScene = scene;
            }
        }
    }

    public static class Application
    {
        /// <summary>
        /// The scene loads at the end of the current frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            EngineLoop.pendingScene = name;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation load = new AsyncOperation(name);
            EngineLoop.loads.Add(load);
            return load;
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit: the engine is asked to close the game");
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: the engine is asked to open " + url);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return saved.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static string GetString(string key)
        {
            return saved.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            saved[key] = value;
        }

        public static void DeleteAll()
        {
            saved.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// From min up to, not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Debug.Log("AudioSource.Play on " + gameObject.name + " (no sound on this machine)");
        }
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

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    /// <summary>
    /// Held as Euler angles in degrees; Rotate adds to them, which is enough for one axis.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            // Unity reports angles from 0 to 360; the remainder here keeps a negative angle
            // negative, so Euler(0, -90, 0) keeps y at -90.
            return new Quaternion { eulerAngles = new Vector3(x % 360, y % 360, z % 360) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The current state's name, which the engine's side sets as the animation plays.
        /// </summary>
        public string state = "";

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // The layer index is ignored, and IsName matches only the exact state string, where
            // Unity also accepts the layer-qualified name.
            return new AnimatorStateInfo(state);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        public AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[0];

        /// <summary>
        /// The getter hands out a copy; only assigning an array changes the slots.
        /// </summary>
        public Material[] materials
        {
            // Unity's getter gives each slot its own instantiated material; here the array is new,
            // but its elements are the same Material objects.
            get { return (Material[])slots.Clone(); }
            set { slots = (Material[])value.Clone(); }
        }
    }

    public class Material : Object { }

    public class Sprite : Object { }

    public class Font : Object { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }
}
