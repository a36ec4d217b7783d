// A plain stand-in for the Unity engine, with only what the game's scripts call. Nothing is drawn or
// simulated: forces, animations and sounds are recorded for the host's part to read, and Engine plays
// the frames that Unity would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 forward => new(0, 0, 1);

        public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public class Object
    {
        public string name;

        /// <summary>A copy of the object and of each of its components, placed there, joining the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.components.Clear();
            // Copied scripts only join Engine.fresh, so their Awake runs at the next frame, unlike
            // Unity, which calls Awake during Instantiate.
            foreach (var component in original.components) copy.Add((Component)component.MemberwiseClone());
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        /// <summary>
        /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script) Engine.fresh.Add(script);
            return component;
        }

        /// <summary>Calls the method, public or not, on each script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add((this, methodName, Engine.time + time, repeatRate));

        internal void Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        /// <summary>
        /// These stay fixed at the world axes and never follow rotation, unlike Unity, where
        /// forward and up derive from it.
        /// </summary>
        public Vector3 forward = Vector3.forward;
        public Vector3 up = Vector3.up;
    }

    public class Rigidbody : Component
    {
        /// <summary>The sum of the forces added.</summary>
        public Vector3 force;

        /// <summary>
        /// Only adds to a running total that is never cleared, unlike Unity, which applies the
        /// force to the body's motion in the physics step.
        /// </summary>
        public void AddForce(Vector3 added) => force = force + added;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        public string state;
        public readonly Dictionary<string, object> parameters = new();

        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new(state);
        public void SetFloat(string parameter, float value) => parameters[parameter] = value;
        public void SetBool(string parameter, bool value) => parameters[parameter] = value;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) => this.state = state;

        public bool IsName(string name) => state == name;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        /// <summary>
        /// Always the unscaled 0.02, unlike Unity, where deltaTime is scaled by timeScale and is 0
        /// while paused.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new(), down = new();

        public static bool GetKey(string name) => held.Contains(name);

        /// <summary>True only in the frame the key was pressed.</summary>
        public static bool GetKeyDown(string name) => down.Contains(name);

        public static void Press(string name)
        {
            if (held.Add(name)) down.Add(name);
        }

        public static void Release(string name) => held.Remove(name);

        internal static void Reset(bool released)
        {
            down.Clear();
            if (released) held.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>The stand-in's own loop: plays the frames that Unity would, on scaled game time.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static readonly List<GameObject> Objects = new();
        internal static readonly List<MonoBehaviour> fresh = new();
        internal static readonly List<(MonoBehaviour script, string method, double due, float rate)> invokes = new();
        internal static double time;

        public static void Frame()
        {
            var started = fresh.ToList();
            fresh.Clear();
            // Awake and Start also run for new scripts on inactive objects, unlike Unity, which
            // waits until the object is active.
            foreach (var script in started) script.Call("Awake");
            foreach (var script in started) script.Call("Start");
            var live = Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            // FixedUpdate runs exactly once per frame here, unlike Unity, which may run it zero or
            // several times in a frame.
            if (Time.timeScale > 0) foreach (var script in live) script.Call("FixedUpdate");
            foreach (var script in live) script.Call("Update");
            foreach (var script in live) script.Call("LateUpdate");
            Input.Reset(false);
            time += FrameTime * Time.timeScale;
            foreach (var due in invokes.Where(i => i.due <= time + 1e-6).ToList())
            {
                invokes.Remove(due);
                if (due.rate > 0) invokes.Add((due.script, due.method, due.due + due.rate, due.rate));
                due.script.Call(due.method);
            }
        }

        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--) Frame();
        }

        /// <summary>Empties the scene and sets time, time scale and input back, for tests.</summary>
        public static void Reset()
        {
            Objects.Clear();
            fresh.Clear();
            invokes.Clear();
            time = 0;
            Time.timeScale = 1f;
            Input.Reset(true);
            ETCInput.axes.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Slider : Behaviour { }
}
