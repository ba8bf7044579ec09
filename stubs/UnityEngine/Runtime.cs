// Stand-in for the Unity engine's runtime, not Unity itself: time, input, scene loading, stored
// preferences, logging and the frame loop that calls the scripts. The host drives it through
// Engine, Input's host-side calls and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Space, Escape }

    public enum RuntimePlatform { LinuxPlayer }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// The step is fixed at FrameTime scaled by timeScale, so a frame is 0.02 s at scale 1.
        /// Unity's deltaTime instead follows the measured length of each frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime * timeScale;
    }

    /// <summary>
    /// Keys are named in lower case ("space", "escape"). Presses, releases and clicks last one frame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool clicked;
        public static Vector3 mousePosition;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

        public static bool GetKey(string name) => held.Contains(name) || down.Contains(name);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString().ToLowerInvariant());

        public static bool GetKeyUp(KeyCode key) => up.Contains(key.ToString().ToLowerInvariant());

        /// <summary>
        /// Only button 0 can read as pressed here, and only through Click. Unity reports a press
        /// for any mouse button index.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;

        public static void Tap(string key) { down.Add(key); up.Add(key); }

        public static void Hold(string key) { held.Add(key); down.Add(key); }

        public static void Release(string key) { held.Remove(key); up.Add(key); }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void Click(Vector3 position) { mousePosition = position; clicked = true; }

        internal static void EndFrame() { down.Clear(); up.Clear(); clicked = false; }
    }

    public static class Application
    {
        /// <summary>
        /// This is a fixed value, whereas Unity reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// The scene loads at the start of the next frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            if (!Engine.BuildList.Contains(name))
            {
                Console.WriteLine("no scene " + name);
                return;
            }
            Console.WriteLine("load " + name);
            Engine.pending = name;
        }

        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.BuildList.Count)
                LoadLevel(Engine.BuildList[index]);
            else
                Console.WriteLine("no scene " + index);
        }

        /// <summary>
        /// This only prints the URL, whereas Unity opens it with the system's handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("url " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            // This only sets a flag for the host, whereas Unity closes the player application.
            Engine.Quitting = true;
        }
    }

    /// <summary>
    /// Kept in memory for the run. A null key is a key like any other.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        static string Key(string key) => key ?? "(null)";

        public static IEnumerable<KeyValuePair<string, int>> All => values;

        public static int GetInt(string key) => values.TryGetValue(Key(key), out var value) ? value : 0;

        public static void SetInt(string key, int value) => values[Key(key)] = value;

        public static bool HasKey(string key) => values.ContainsKey(Key(key));

        /// <summary>
        /// The body is empty and nothing is written out, whereas Unity writes the preferences to
        /// disk.
        /// </summary>
        public static void Save() { }

        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The loaded scene and the frame loop. One frame: a pending scene load, the Start of every
    /// script not yet started, every Update, the coroutines and repeating invokes that are due, the
    /// triggers of boxes that began to overlap, then the one-frame input clears.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static readonly List<string> BuildList = new List<string>();
        public static Action<string> BuildScene;
        public static string Scene { get; private set; }
        public static bool Quitting { get; set; }
        internal static string pending;
        internal static double now;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double at;
        }

        internal class Repeat
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
            public float rate;
        }

        public static IEnumerable<GameObject> Objects => objects;

        internal static IEnumerable<BoxCollider> Boxes() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled);

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

        public static void Frame()
        {
            if (pending != null)
            {
                objects.Clear();
                routines.Clear();
                invokes.Clear();
                touching.Clear();
                Scene = pending;
                pending = null;
                BuildScene(Scene);
            }
            now += Time.deltaTime;
            List<MonoBehaviour> Unstarted() => Scripts().Where(s => !s.started).ToList();
            for (var fresh = Unstarted(); fresh.Count > 0; fresh = Unstarted())
                foreach (var script in fresh)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (var script in Scripts().Where(s => s.started))
                if (script.enabled && script.gameObject.activeInHierarchy)
                    Call(script, "Update");
            foreach (var routine in routines.Where(r => r.at <= now + 1e-6).ToList())
                Resume(routine);
            foreach (var repeat in invokes.Where(r => r.at <= now + 1e-6).ToList())
            {
                repeat.at += repeat.rate;
                Call(repeat.owner, repeat.method);
            }
            Triggers();
            Input.EndFrame();
        }

        static void Triggers()
        {
            var boxes = Boxes().Select(b => (box: b, min: b.Min, max: b.Max)).ToList();
            var current = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    // Any two enabled boxes that overlap raise OnTriggerEnter here. Unity raises
                    // it only when one of the colliders is a trigger and a Rigidbody is involved.
                    if (!Enumerable.Range(0, 3).All(k => a.min[k] < b.max[k] && b.min[k] < a.max[k]))
                        continue;
                    current.Add((a.box, b.box));
                    if (touching.Contains((a.box, b.box)))
                        continue;
                    foreach (var script in a.box.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Call(script, "OnTriggerEnter", b.box);
                    foreach (var script in b.box.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Call(script, "OnTriggerEnter", a.box);
                }
            touching = current;
        }

        internal static void Resume(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.steps.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.WriteLine($"error in {routine.owner}: {e.Message}");
                return;
            }
            routine.at = now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }

        /// <summary>
        /// Calls a script's method by name, if it has one. An exception is printed and the frame
        /// goes on, as Unity logs it.
        /// </summary>
        public static void Call(MonoBehaviour script, string method, params object[] args)
        {
            var key = (script.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"error in {script}.{method}: {e.InnerException.Message}");
            }
        }
    }
}
