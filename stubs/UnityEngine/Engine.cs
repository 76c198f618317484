// Stand-in for the Unity engine: the frame loop and contacts that the engine runs, driven by the
// example host, and the engine's static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The engine's loop. Only the host and the tests call its public members.</summary>
    public static class Engine
    {
        const float Step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, double due)> destroyQueue = new List<(Object, double)>();
        static readonly List<(Collider a, Collider b, bool entered)> contacts = new List<(Collider, Collider, bool)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        internal static double clock;
        internal static int frame;
        internal static int sceneToLoad = -1;

        /// <summary>Runs frames for that many unscaled seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = Step * Time.timeScale;
            clock += Time.deltaTime;
            StartPending();
            if (Time.timeScale > 0) PhysicsStep();
            foreach (MonoBehaviour b in Behaviours()) if (Live(b)) Call(b, "Update");
            foreach (MonoBehaviour b in Behaviours()) if (b.gameObject.activeInHierarchy) b.Resume();
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
                foreach (Animator a in o.GetComponents<Animator>().Where(a => a.enabled)) a.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours()) if (Live(b)) Call(b, "LateUpdate");
            foreach (var d in destroyQueue.Where(d => d.due <= clock + 1e-6).ToList())
            {
                destroyQueue.Remove(d);
                DestroyNow(d.target);
            }
            // A key lasts one frame here: Input.GetKey is true only in the frame after the host's
            // key command, whereas Unity reports a key for as long as it is held down.
            heldKeys.Clear();
            if (sceneToLoad >= 0) Load();
        }

        public static void HoldKey(KeyCode key) => heldKeys.Add(key);

        /// <summary>The physics engine's part: starts a contact between two colliders.</summary>
        public static void Touch(Collider a, Collider b) => contacts.Add((a, b, false));

        public static void Leave(Collider a, Collider b)
        {
            foreach (var c in contacts.Where(c => (c.a == a && c.b == b) || (c.a == b && c.b == a)).ToList())
            {
                contacts.Remove(c);
                if (c.entered && Valid(c.a) && Valid(c.b)) Send(c.a, c.b, "OnTriggerExit");
            }
        }

        static bool Valid(Collider c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;

        static void Send(Collider a, Collider b, string message, bool collision = false)
        {
            Guard(() => a.gameObject.SendMessage(message, collision ? new Collision(b.gameObject) : (object)b, SendMessageOptions.DontRequireReceiver));
            if (Valid(a) && Valid(b))
                Guard(() => b.gameObject.SendMessage(message, collision ? new Collision(a.gameObject) : (object)a, SendMessageOptions.DontRequireReceiver));
        }

        /// <summary>One physics step: bodies move; contacts whose colliders are gone end, the others report.</summary>
        static void PhysicsStep()
        {
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList())
                foreach (Rigidbody r in o.GetComponents<Rigidbody>().Where(r => !r.isKinematic)) o.transform.position += r.velocity * Time.deltaTime;
            contacts.RemoveAll(c => !Valid(c.a) || !Valid(c.b));
            for (int i = 0; i < contacts.Count; i++)
            {
                var c = contacts[i];
                if (!c.entered)
                {
                    contacts[i] = (c.a, c.b, true);
                    Send(c.a, c.b, "OnTriggerEnter");
                    // This stub sends both trigger and collision messages to the same pair. In
                    // Unity, a pair gets trigger messages when either collider is a trigger and
                    // collision messages otherwise, never both.
                    if (Valid(c.a) && Valid(c.b)) Send(c.a, c.b, "OnCollisionEnter", true);
                }
                if (Valid(c.a) && Valid(c.b)) Send(c.a, c.b, "OnTriggerStay");
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        static bool Live(MonoBehaviour b) => b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        /// <summary>Awake once an object is first active, then Start while enabled, in creation order.</summary>
        internal static void StartPending()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour b in Behaviours().Where(b => !b.destroyed && b.gameObject.activeInHierarchy))
                {
                    if (!b.awoken) { b.awoken = any = true; Call(b, "Awake"); }
                    if (!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = any = true; Call(b, "Start"); }
                }
            }
        }

        static void Load()
        {
            var (name, build) = SceneManager.scenes[sceneToLoad];
            sceneToLoad = -1;
            objects.ToList().ForEach(DestroyNow);
            destroyQueue.Clear();
            contacts.Clear();
            Debug.Log("Loaded scene " + name);
            build();
            StartPending();
        }

        internal static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            target.destroyed = true;
            if (target is GameObject go)
            {
                // No OnDisable or OnDestroy is sent to scripts destroyed here, unlike Unity, which
                // calls them on the scripts of a destroyed object that was active.
                foreach (Component c in go.components) { c.destroyed = true; (c as MonoBehaviour)?.StopAll(); }
                go.transform.children.ToList().ForEach(t => DestroyNow(t.gameObject));
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (target is Component c)
            {
                c.gameObject.components.Remove(c);
                (c as MonoBehaviour)?.StopAll();
            }
        }

        internal static MethodInfo[] Methods(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo[] found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
                methods[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        internal static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = Methods(b.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m != null) Guard(() => { if (m.Invoke(b, null) is IEnumerator routine) b.StartCoroutine(routine); });
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            return value is IConvertible && type.IsPrimitive ? Convert.ChangeType(value, type) : value;
        }

        /// <summary>As in Unity, an exception in a script is printed and the frame goes on.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>Each frame is a fixed 0.02 s step times timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        /// <summary>Raised by Quit; the host ends its run.</summary>
        public static event Action quitting;

        public static void LoadLevel(int index) => Engine.sceneToLoad = index;
        /// <summary>
        /// A name that was never registered gives index -1, so nothing loads and nothing is
        /// printed; Unity logs an error for a scene that is not in the build.
        /// </summary>
        public static void LoadLevel(string name) => Engine.sceneToLoad = SceneManager.scenes.FindIndex(s => s.name == name);
        /// <summary>No browser here: prints the address.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            PlayerPrefs.Save();
            quitting?.Invoke();
        }
    }

    public static class PlayerPrefs
    {
        static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        /// <summary>
        /// Only ints are kept here, whereas Unity's PlayerPrefs also has SetFloat and SetString.
        /// </summary>
        static Dictionary<string, int> values;

        /// <summary>The file that holds the values; setting it reads them anew, as a restart does.</summary>
        public static string path { get => file; set { file = value; values = null; } }

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static void SetInt(string key, int value) => Values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int v) ? v : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() => Values.Clear();
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>True while the host holds the key.</summary>
        public static bool GetKey(KeyCode key) => Engine.heldKeys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>No renderer: draws nothing.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum AndroidActivityIndicatorStyle { Small }

    /// <summary>No device: nothing shows.</summary>
    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }

    public class WWW
    {
        /// <summary>Form encoding: a space becomes "+".</summary>
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        /// <summary>The host registers each scene's builder; the build index is the order of registering.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
    }
}
