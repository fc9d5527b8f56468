// Stand-in for the Unity engine: the frame loop, scenes, prefabs, coroutines, time, input and the log.
// Engine is the host's side (not Unity's API): the example and the tests build scenes and run frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static string sceneToLoad;
        static int building;
        internal static int frame;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        // a prefab: Instantiate runs build; path, when given, is what Resources.Load finds it by
        public static GameObject Prefab(string name, string path, Func<GameObject> build)
        {
            GameObject p = new GameObject(name, build);
            if (path != null) prefabs[path] = p;
            return p;
        }

        public static IEnumerable<GameObject> Roots => objects.Where(o => o.transform.parent is null).ToArray();

        public static void Press(KeyCode key) { if (Input.held.Add(key)) Input.down.Add(key); }
        public static void Release(KeyCode key) { if (Input.held.Remove(key)) Input.up.Add(key); }

        public static void Run(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            if (sceneToLoad != null)
            {
                string s = sceneToLoad;
                sceneToLoad = null;
                foreach (GameObject o in Roots) if (!o.kept) DestroyNow(o);
                building++;
                scenes[s]();
                building--;
            }
            AwakePending();
            foreach (MonoBehaviour s in Live()) if (!s.started) { s.started = true; Send(s, "Start"); }
            foreach (MonoBehaviour s in Live()) if (s.started) Send(s, "FixedUpdate");
            Physics.CheckTriggers();
            foreach (MonoBehaviour s in Live()) if (s.started) Send(s, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.stopped && frame >= c.dueFrame && Time.time >= c.dueTime - 1e-4f) Step(c);
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            Input.down.Clear();
            Input.up.Clear();
            Debug.EndFrame();
        }

        // a fresh start: no objects, scenes, prefabs, keys or saved prefs
        public static void Reset()
        {
            foreach (GameObject o in objects) { o.destroyed = true; o.components.ForEach(c => c.destroyed = true); }
            objects.Clear(); scripts.Clear(); coroutines.Clear(); toDestroy.Clear(); prefabs.Clear(); scenes.Clear();
            sceneToLoad = null;
            frame = 0;
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear();
            PlayerPrefs.values.Clear();
            Debug.last.Clear();
        }

        static IEnumerable<MonoBehaviour> Live() => scripts.ToArray().Where(s => s && s.awoken && s.gameObject.activeInHierarchy);

        internal static void LoadScene(string name) => sceneToLoad = name;

        internal static void AwakePending()
        {
            if (building > 0) return;
            foreach (MonoBehaviour s in scripts.ToArray())
                if (!s.awoken && s && s.gameObject.activeInHierarchy) { s.awoken = true; Send(s, "Awake"); }
        }

        internal static GameObject Instantiate(GameObject original)
        {
            if (original.build == null) throw new ArgumentException(original.name + " is not a prefab");
            building++;
            GameObject o;
            try { o = original.build(); } finally { building--; }
            AwakePending();
            return o;
        }

        internal static void Destroy(Object o)
        {
            if (o && !toDestroy.Contains(o)) toDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.Children) DestroyNow(child.gameObject);
                foreach (Component c in g.components.ToArray()) DestroyNow(c);
                g.transform.Detach();
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour m)
                {
                    if (m.awoken) Send(m, "OnDestroy");
                    scripts.Remove(m);
                    StopCoroutines(m, null);
                }
                if (!(c is Transform)) c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        internal static void Deactivated()
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.owner.gameObject.activeInHierarchy) { c.stopped = true; coroutines.Remove(c); }
        }

        // the most-derived declaration wins, whatever its visibility; args < 0: any count
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && (args < 0 || m.GetParameters().Length == args));
            return methods[(type, name, args)] = found;
        }

        internal static void Send(MonoBehaviour s, string message, object arg = null)
        {
            MethodInfo m = FindMethod(s.GetType(), message, arg == null ? 0 : 1);
            if (m == null) return;
            try { m.Invoke(s, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more || c.stopped) { c.stopped = true; coroutines.Remove(c); return; }
            c.dueFrame = frame + 1;
            c.dueTime = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner == owner && (name == null || c.name == name)) { c.stopped = true; coroutines.Remove(c); }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s, unlike Unity, where deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        /// <summary>
        /// Taken from the frame count, so 50 frames make one second; in Unity, time follows the
        /// real clock scaled by timeScale.
        /// </summary>
        public static float time => Engine.frame * deltaTime;
    }

    /// <summary>
    /// Only seven keys, numbered from 0; Unity's KeyCode has many more, with Space at 32.
    /// </summary>
    public enum KeyCode { Space, X, J, W, A, S, D }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    // lines go to standard output; a line logged again in the next frames is counted, and the count printed when it stops
    public static class Debug
    {
        internal static Dictionary<string, int> last = new Dictionary<string, int>(), now = new Dictionary<string, int>();

        public static void Log(object message) => Print(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Print(message?.ToString() ?? "Null");
        /// <summary>
        /// Draws nothing here, while Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        internal static void LogException(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

        /// <summary>
        /// Unlike Unity, which logs every call, a line already printed in the previous frame is
        /// only counted. For example, the same message in frames 1 to 3 prints once, and then
        /// prints again as "line (x3)" at the end of the first frame without it.
        /// </summary>
        static void Print(string line)
        {
            if (last.TryGetValue(line, out int n))
            {
                now[line] = (now.TryGetValue(line, out int m) ? m : n) + 1;
                return;
            }
            Console.WriteLine(line);
            now.TryAdd(line, 0);
        }

        internal static void EndFrame()
        {
            foreach (var l in last)
                if (!now.ContainsKey(l.Key) && l.Value > 0) Console.WriteLine($"{l.Key} (x{l.Value + 1})");
            last = now;
            now = new Dictionary<string, int>();
        }
    }
}
