// A stand-in for the Unity engine: only the members that the game's scripts call, plus Engine,
// the host side that holds the scene's objects and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject is accepted here, so passing a component throws InvalidCastException,
        /// whereas Unity keeps that component's whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
        public static T FindObjectOfType<T>() where T : Object => Engine.Components().OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        /// <summary>
        /// Only the flag is set here, whereas Unity also calls OnEnable or OnDisable on the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new();

        public void SetParent(Transform parent) => parent.children.Add(this);

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Nothing is returned here, where Unity returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Sprite : Object
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static Vector2 right => new(1, 0);

        public Vector2 normalized
        {
            get
            {
                float length = MathF.Sqrt(x * x + y * y);
                return length > 1e-5f ? this * (1 / length) : new(0, 0);
            }
        }

        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// Mass is taken as 1 and the mode is ignored here, so an impulse adds the force straight
        /// to velocity, whereas Unity divides an impulse by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new();
        readonly Dictionary<string, bool> bools = new();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
        /// <summary>
        /// A trigger stays set here until ResetTrigger, whereas in Unity a transition that uses it
        /// also consumes it.
        /// </summary>
        public void SetTrigger(string name) => bools[name] = true;
        public void ResetTrigger(string name) => bools[name] = false;
    }

    public static class Input
    {
        // The virtual axes of ProjectSettings/InputManager.asset, each with its negative and positive button.
        static readonly Dictionary<string, string[]> axes = ReadAxes();

        public static bool GetKey(string name) => Engine.held.Contains(name);
        public static bool GetKeyDown(string name) => GetKey(name) && !Engine.previous.Contains(name);
        public static float GetAxisRaw(string axisName) => (GetKey(axes[axisName][1]) ? 1 : 0) - (GetKey(axes[axisName][0]) ? 1 : 0);
        public static bool GetButtonUp(string buttonName) => axes[buttonName].Any(b => Engine.previous.Contains(b) && !GetKey(b));

        static Dictionary<string, string[]> ReadAxes()
        {
            var read = new Dictionary<string, string[]>();
            string[] axis = null;
            foreach (var pair in File.ReadLines(AppContext.BaseDirectory + "ProjectSettings/InputManager.asset").Select(l => l.Trim().Split(": ")))
            {
                int button = Array.IndexOf(new[] { "negativeButton", "positiveButton" }, pair[0]);
                if (pair[0] == "m_Name")
                {
                    read[pair[1]] = axis = new string[2];
                }
                else if (button >= 0)
                {
                    axis[button] = pair[1];
                }
            }
            return read;
        }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public static class Time
    {
        /// <summary>
        /// The step is fixed at 0.02 with no setter here, whereas Unity lets scripts change it.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
    }

    // The host side: the loaded objects, the keys held in this frame and the last, the frame step.
    public static class Engine
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, int due)> coroutines = new();
        internal static HashSet<string> held = new(), previous = new();
        static int frame;

        // Builds the scene of the build's list that SceneManager.LoadScene asks for.
        public static Action<int> BuildScene;

        // One fixed step with these keys held: Start on new behaviours, FixedUpdate, Update, then
        // the coroutines that are due.
        public static void Step(params string[] keys)
        {
            previous = held;
            held = new(keys);
            frame++;
            var behaviours = Components().OfType<MonoBehaviour>().ToArray();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Array.ForEach(behaviours, b => Call(b, "FixedUpdate"));
            Array.ForEach(behaviours, b => Call(b, "Update"));
            foreach (var coroutine in coroutines.Where(c => c.due <= frame).ToArray())
            {
                coroutines.Remove(coroutine);
                Resume(coroutine.owner, coroutine.routine);
            }
        }

        internal static IEnumerable<Component> Components() => objects.Where(o => o.activeSelf).SelectMany(o => o.components);

        internal static void Call(object target, string method) => target.GetType().GetMethod(method, Flags, Type.EmptyTypes)?.Invoke(target, null);

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                int frames = routine.Current is WaitForSeconds wait ? (int)MathF.Round(wait.seconds / Time.fixedDeltaTime) : 1;
                coroutines.Add((owner, routine, frame + frames));
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            // The scene is replaced at once, within the call, whereas Unity finishes a LoadScene
            // in the next frame.
            Engine.objects.RemoveAll(o => !o.kept);
            Engine.coroutines.RemoveAll(c => !Engine.objects.Contains(c.owner.gameObject));
            active = new Scene { buildIndex = sceneBuildIndex };
            Engine.BuildScene(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.Events
{
    /// <summary>
    /// This class is empty here, whereas Unity's UnityEvent has AddListener and Invoke.
    /// </summary>
    public class UnityEvent
    {
    }
}
