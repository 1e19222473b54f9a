// Stand-in for the Unity engine: objects, components, scripts, coroutines and the frame loop,
// with only the members that the scripts in src/ and the host in example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            foreach (Type type in components)
            {
                AddComponent(type);
            }
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        // An inactive parent hides its children.
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also runs OnEnable on activation and OnDisable on
            // deactivation.
            activeSelf = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Component AddComponent(Type type)
        {
            // No Awake runs on a new component here or anywhere in this stub, unlike Unity, which
            // calls it when the component is added.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        // World position and box size; the host places objects with them.
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform root => parent == null ? this : parent.root;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Engine.Call(this, methodName);
            return Engine.StartCoroutine(this, routine, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        // Stops only the coroutines started by that name.
        public void StopCoroutine(string methodName)
        {
            Engine.StopCoroutines(this, methodName);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Stand-in only: what the Unity player does between the scripts. The host drives it a frame
    /// at a time and opens the scene that a script asked for.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string sceneName;
        public static string sceneToLoad;
        public static bool quit;

        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static double now;

        public static IEnumerable<T> All<T>() => objects.SelectMany(o => o.components.OfType<T>()).ToList();

        public static void Clear(string name)
        {
            // Objects are dropped without OnDisable or OnDestroy, which Unity calls when a scene
            // unloads.
            objects.Clear();
            coroutines.Clear();
            sceneName = name;
            sceneToLoad = null;
        }

        /// <summary>
        /// One frame: pending Starts, then Updates, then coroutines, then animations advance.
        /// </summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step;
            now += step;
            foreach (MonoBehaviour script in All<MonoBehaviour>())
            {
                if (!script.started && IsLive(script))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in All<MonoBehaviour>())
            {
                if (script.started && IsLive(script))
                {
                    Call(script, "Update");
                }
            }
            // Coroutines keep stepping while their object is inactive, unlike Unity, which stops a
            // MonoBehaviour's coroutines when its GameObject is deactivated.
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                // A small margin keeps float steps from missing the frame a wait ends on.
                if (!coroutine.done && now >= coroutine.resumeAt - 1e-4)
                {
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
            // Animations on inactive objects advance too, unlike Unity, which does not animate an
            // inactive GameObject.
            foreach (Animation animation in All<Animation>())
            {
                animation.Advance(step);
            }
        }

        static bool IsLive(MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy;

        // Start, Update and coroutines are found by name, whatever their access.
        internal static object Call(MonoBehaviour script, string methodName)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(script, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == owner && c.methodName == methodName))
            {
                coroutine.done = true;
            }
        }

        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutine.done = true;
                return;
            }
            coroutine.resumeAt = now + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }

        // The page that would receive the call is not here, so the call is printed.
        public static void ExternalCall(string functionName, params object[] args)
        {
            Console.WriteLine("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
        }
    }

    /// <summary>
    /// Kept between runs, as the player keeps them: one file per user, outside the checkout.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string file = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "mortise-tenon", "PlayerPrefs.json");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= System.IO.File.Exists(file)
            ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(file))
            : new Dictionary<string, string>();

        public static string GetString(string key) => Values.TryGetValue(key, out string value) ? value : string.Empty;

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            // The file is written on each SetString, where Unity saves prefs to disk on quit or on
            // PlayerPrefs.Save.
            System.IO.File.WriteAllText(file, System.Text.Json.JsonSerializer.Serialize(Values));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
    }

    public static class Input
    {
        // Set by the host: where the pointer is, and the left button.
        public static Vector3 mousePosition { get; set; }
        public static bool mouseDown;
        public static bool mouseHeld;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // The host opens the scene at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
