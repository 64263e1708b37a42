// Stand-in for the Unity engine, not the engine itself: the frame loop, scene loading, time and input. The host
// (the example) registers the scene builders, presses keys and steps frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyQueue = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> queued = new HashSet<KeyCode>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int? pendingScene;

        public static int SceneIndex { get; private set; } = -1;

        public static void RegisterScene(int index, Action build) => builders[index] = build;

        /// <summary>The key is down in the next frame only.</summary>
        public static void Press(KeyCode key) => queued.Add(key);

        /// <summary>Keeps the object outside the scene: its scripts don't run and FindObjectOfType doesn't see
        /// it, until Instantiate clones it into the scene.</summary>
        public static void MakePrefab(GameObject prefab) => prefab.prefab = true;

        /// <summary>Destroys the scene's objects, builds the requested scene and wakes its scripts.</summary>
        public static void LoadScene(int index)
        {
            foreach (var g in objects) Kill(g);
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            contacts.Clear();
            SceneIndex = index;
            Console.WriteLine("[scene] " + index + " loaded");
            builders[index]();
            AwakeAll();
        }

        /// <summary>One frame: Awake and Start for new scripts, Update, FixedUpdate, trigger contacts,
        /// LateUpdate, due Invokes, deferred destroys, a pending scene load.</summary>
        public static void Frame()
        {
            pressed = queued;
            queued = new HashSet<KeyCode>();
            Time.Advance();
            AwakeAll();
            var scripts = Scripts().ToList();
            foreach (var b in scripts.Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            void Run(string phase)
            {
                foreach (var b in scripts.Where(b => b.isActiveAndEnabled)) Call(b, phase);
            }
            Run("Update");
            Run("FixedUpdate");
            Contacts();
            Run("LateUpdate");
            foreach (var due in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                invokes.Remove(due);
                if (due.target) Call(due.target, due.method);
            }
            foreach (var g in destroyQueue.ToList())
            {
                g.transform.parent = null;
                Kill(g);
            }
            destroyQueue.Clear();
            objects.RemoveAll(g => g.destroyed);
            if (pendingScene is int next)
            {
                pendingScene = null;
                LoadScene(next);
            }
        }

        static IEnumerable<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>());

        internal static void AwakeAll()
        {
            foreach (var b in Scripts().Where(b => !b.awoken && b.isActiveAndEnabled).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children) Kill(child.gameObject);
        }

        /// <summary>Calls a script's method by name, public or not, if it has one.</summary>
        internal static void Call(MonoBehaviour target, string name, params object[] args)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>Two enabled colliders that start to overlap call OnTriggerEnter(other) on the scripts of both.</summary>
        static void Contacts()
        {
            var colliders = objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!Overlap(a.transform, b.transform)) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter", b);
                    foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter", a);
                }
            contacts = now;
        }

        /// <summary>Each box is a unit cube at its object's position, scaled by its localScale.</summary>
        static bool Overlap(Transform a, Transform b)
        {
            Vector3 p = a.position - b.position, s = a.localScale, t = b.localScale;
            return Math.Abs(p.x) * 2 < Math.Abs(s.x) + Math.Abs(t.x)
                && Math.Abs(p.y) * 2 < Math.Abs(s.y) + Math.Abs(t.y)
                && Math.Abs(p.z) * 2 < Math.Abs(s.z) + Math.Abs(t.z);
        }
    }

    /// <summary>A fixed step each frame, times timeScale.</summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }

        internal static void Advance()
        {
            deltaTime = 0.02f * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode { A, C, D, R, S, Space }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
    }

    public enum NetworkReachability { NotReachable }

    public static class Application
    {
        /// <summary>The phone is not on these machines, so it has no network.</summary>
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;

        public static void OpenURL(string url) => Console.WriteLine("[open] " + url);

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("[vibrate]");
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Loads happen at the end of the frame, through the builder that the host registered.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);
    }
}
