// Stand-in for the Unity engine, not Unity's own code: the host side (scenes built by registered
// builders, the frame loop that calls the scripts' callbacks) and the static services the scripts
// read (Time, Application, Input, Screen, Camera, Debug, Random, Mathf).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host: what Unity's player does with scenes and frames.</summary>
    public static class Engine
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int nextLevel = -1;
        static bool building;

        /// <summary>The running scene's number.</summary>
        public static int scene { get; private set; } = -1;

        /// <summary>The running scene's objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void Register(int scene, Action build) { builders[scene] = build; }

        /// <summary>Ends the running scene, builds the given one, wakes its objects and starts them.</summary>
        public static void Load(int n)
        {
            foreach (GameObject go in objects.ToArray()) Finish(go);
            objects.Clear();
            doomed.Clear();
            Physics2D.Clear();
            nextLevel = -1;
            scene = n;
            building = true;
            builders[n]();
            building = false;
            foreach (GameObject go in objects.ToArray()) Wake(go);
            StartAll();
        }

        /// <summary>Marks an object built by a scene builder as a prefab: outside the scene, cloned by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject part in go.Tree()) objects.Remove(part);
            return go;
        }

        /// <summary>One frame of 0.02 s.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            StartAll();
            Each("FixedUpdate");
            Physics2D.Step();
            Each("Update");
            Each("LateUpdate");
            foreach (Object obj in doomed.ToArray()) Remove(obj);
            doomed.Clear();
            if (nextLevel >= 0) Load(nextLevel);
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
        }

        internal static void Join(GameObject copy)
        {
            foreach (GameObject go in copy.Tree()) objects.Add(go);
            if (!building) foreach (GameObject go in copy.Tree()) Wake(go);
        }

        /// <summary>Runs Start for the enabled behaviours that have not started.</summary>
        static void StartAll()
        {
            foreach (MonoBehaviour b in Scripts())
                if (!b.started && b.enabled && !b.gone) { b.started = true; Call(b, "Start"); }
        }

        static void Wake(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) { Call(b, "Awake"); Call(b, "OnEnable"); }
        }

        static void Finish(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) { Call(b, "OnDisable"); Call(b, "OnDestroy"); }
            go.destroyed = true;
        }

        static void Remove(Object obj)
        {
            var component = obj as Component;
            if (component != null && !(component is Transform))
            {
                if (component is MonoBehaviour) { Call(component, "OnDisable"); Call(component, "OnDestroy"); }
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject root = component != null ? component.gameObject : (GameObject)obj;
            if (root.destroyed) return;
            foreach (GameObject go in root.Tree().ToArray()) { Finish(go); objects.Remove(go); }
            root.transform.parent = null;
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.ToArray().SelectMany(go => go.GetComponents<MonoBehaviour>());
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour b in Scripts())
                if (b.started && b.enabled && !b.gone) Call(b, method);
        }

        /// <summary>Calls a script's callback, public or private, if it declares one; an exception is printed and the frame goes on.</summary>
        internal static void Call(Component target, string method, object argument = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, method)] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                string at = inner.StackTrace == null ? "" : inner.StackTrace.Split('\n')[0].Trim();
                Console.WriteLine(inner.GetType().Name + ": " + inner.Message + " " + at);
            }
        }

        internal static void Send(GameObject go, string method, object argument)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Call(b, method, argument);
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

    public static class Application
    {
        static string dataPath;

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>A folder under the user's data folder; settable for tests.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "chips");
                    Directory.CreateDirectory(dataPath);
                }
                return dataPath;
            }
            set { dataPath = value; }
        }

        /// <summary>Loads scene n at the end of this frame.</summary>
        public static void LoadLevel(int n) { Engine.nextLevel = n; }
    }

    public enum KeyCode { None, Escape }

    /// <summary>The scripts read input here; the host sets it.</summary>
    public static class Input
    {
        static bool pressed, released;
        static KeyCode keyHeld, keyReleased;

        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
        public static bool GetKey(KeyCode key) { return key != KeyCode.None && keyHeld == key; }
        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && keyReleased == key; }

        /// <summary>Host: the primary button goes down (true) or up (false) at a screen point, for this frame.</summary>
        public static void Mouse(Vector3 screenPoint, bool down)
        {
            mousePosition = screenPoint;
            if (down) pressed = true; else released = true;
        }

        /// <summary>Host: a key goes down (held from now on) or up (for this frame).</summary>
        public static void Key(KeyCode key, bool down)
        {
            if (down) keyHeld = key;
            else { keyHeld = KeyCode.None; keyReleased = key; }
        }

        internal static void EndFrame()
        {
            pressed = released = false;
            keyReleased = KeyCode.None;
        }
    }

    public static class Screen
    {
        public static int width { get { return 480; } }
        public static int height { get { return 800; } }
    }

    /// <summary>An orthographic camera; the view is orthographicSize high either side of its position.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The running scene's camera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    var c = go.GetComponent<Camera>();
                    if (c != null) return c;
                }
                return null;
            }
        }

        float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / halfWidth + 1) / 2, ((p.y - c.y) / orthographicSize + 1) / 2, p.z - c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int seed { set { generator = new System.Random(value); } }

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

        /// <summary>From min to max, both included.</summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;

        public static float Min(float a, float b) { return a < b ? a : b; }

        public static float SmoothStep(float from, float to, float t)
        {
            t = t < 0 ? 0 : t > 1 ? 1 : t;
            t = -2f * t * t * t + 3f * t * t;
            return to * t + from * (1f - t);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class UnityException : Exception { }
}
