// Stand-in for the Unity engine: the host's loop (Engine) and the engine's static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: runs frames over the scene. A frame: Start for new behaviours; FixedUpdate and
    /// the physics step for each fixed step of scaled time; Update; coroutines; LateUpdate; due Destroys.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedTime;
        internal static string pendingScene, activeScene = "";

        /// <summary>Keeps the object out of the scene: it never runs, collides or is found; its copies are live.</summary>
        public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

        /// <summary>Empties the scene, the input and the time.</summary>
        public static void Reset()
        {
            objects.Clear(); destroys.Clear(); coroutines.Clear(); Physics2D.contacts.Clear();
            fixedTime = Time.time = 0; Time.timeScale = 1; Time.frameDelta = 0;
            pendingScene = null; activeScene = "";
            Input.Reset();
            Random.generator = new System.Random(1);
        }

        /// <summary>Runs frames of 1/60 s for the given seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds * 60); i < n; i++) Step(1f / 60f);
        }

        /// <summary>Runs one frame that lasts the given seconds.</summary>
        public static void Step(float seconds)
        {
            Input.BeginFrame();
            Time.frameDelta = seconds * Time.timeScale;
            Time.time += Time.frameDelta;
            while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Call("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }
            Call("Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (Time.time >= c.resumeAt) Advance(c);
            Call("LateUpdate");
            foreach (var d in destroys.ToArray())
                if (d.at <= Time.time) { destroys.Remove(d); DestroyNow(d.target); }
            if (pendingScene != null)
            {
                foreach (GameObject go in LiveObjects(false).Where(g => g.transform.parent == null).ToArray()) DestroyNow(go);
                activeScene = pendingScene;
                pendingScene = null;
            }
            Input.EndFrame();
        }

        internal static IEnumerable<GameObject> LiveObjects(bool activeOnly = true)
        {
            return objects.ToArray().Where(g => !g.destroyed && !g.transform.root.gameObject.prefab && (!activeOnly || g.activeInHierarchy));
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            foreach (GameObject go in LiveObjects())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.enabled && !mb.destroyed && go.activeInHierarchy) yield return mb;
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour mb in Running().ToArray())
                if (!mb.started) { mb.started = true; Invoke(mb, "Awake"); Invoke(mb, "Start"); }
            foreach (MonoBehaviour mb in Running())
                if (mb.started) Invoke(mb, message);
        }

        /// <summary>Awake for the behaviours of an active object that have not had it.</summary>
        internal static void Wake(GameObject go)
        {
            if (go.activeInHierarchy && !go.transform.root.gameObject.prefab)
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Invoke(mb, "Awake");
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static void Invoke(MonoBehaviour mb, string message, object argument = null)
        {
            if (message == "Awake") { if (mb.awoken) return; mb.awoken = true; }
            MethodInfo m = Method(mb.GetType(), message);
            // DoNotWrapExceptions lets an exception thrown by a script's message escape and stop
            // the frame loop, where Unity logs the exception and keeps running.
            if (m != null) m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { argument } : null, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
            // Any yielded value other than WaitForSeconds, a Coroutine included, resumes on the
            // next frame; Unity instead waits for a yielded Coroutine to finish.
            c.resumeAt = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0.0001f);
        }

        internal static void ScheduleDestroy(Object target, float delay) { destroys.Add((target, Time.time + delay)); }

        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            target.destroyed = true;
            if (target is Component c) { c.gameObject.components.Remove(c); return; }
            var go = (GameObject)target;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component part in go.components) part.destroyed = true;
            go.transform.Attach(null);
            objects.Remove(go);
        }
    }

    public static class Time
    {
        internal static float frameDelta;
        internal static bool inFixedStep;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        /// <summary>Scaled seconds since the loop's Reset.</summary>
        public static float time { get; internal set; }
        /// <summary>The frame's scaled time, or the fixed step inside FixedUpdate and the physics callbacks.</summary>
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
    }

    /// <summary>
    /// Only these four keys exist, unlike Unity's full KeyCode. The string overloads of Input parse
    /// names against this enum, so any other key name throws.
    /// </summary>
    public enum KeyCode { None, Space, K, L }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The host sets keys, axes and touches; down and up hold for the one frame where a key changed.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> now = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetTouches(params Touch[] current) { touches = current; }

        internal static void Reset() { held.Clear(); now.Clear(); last.Clear(); axes.Clear(); touches = new Touch[0]; }
        internal static void BeginFrame() { now = new HashSet<KeyCode>(held); }
        internal static void EndFrame() { last = now; }

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetKey(KeyCode key) { return now.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return now.Contains(key) && !last.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !now.Contains(key) && last.Contains(key); }
        public static bool GetKey(string key) { return GetKey(Code(key)); }
        public static bool GetKeyDown(string key) { return GetKeyDown(Code(key)); }
        public static bool GetKeyUp(string key) { return GetKeyUp(Code(key)); }
        static KeyCode Code(string key) { return (KeyCode)Enum.Parse(typeof(KeyCode), key, true); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1 here and again on each Reset, so every run draws the same numbers, where
        /// Unity picks a random seed at startup.
        /// </summary>
        internal static System.Random generator = new System.Random(1);
        /// <summary>The maximum is excluded; an empty range gives min.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max) { return min + generator.Next(0, (1 << 24) + 1) / (float)(1 << 24) * (max - min); }
    }

    public static class Debug
    {
        /// <summary>The engine's log goes to standard error, apart from what a program prints.</summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    /// <summary>Saved values, kept in memory; a missing key gives 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    /// <summary>Editor drawing: nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The scene's objects go at the end of the frame and the named scene becomes the active one.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        /// <summary>
        /// The name stays empty until a LoadScene takes effect, where Unity gives the name of the
        /// scene actually loaded; LoadScene here only removes the root objects and loads nothing.
        /// </summary>
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
