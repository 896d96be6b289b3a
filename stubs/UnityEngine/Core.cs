// Stand-in for the Unity engine: only the members the scripts in src/ call, and the player loop a
// host drives in the engine's place. Not the engine: nothing here renders, and physics is a raycast.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>As in Unity, only a root object is kept when another scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            if (go.transform.parent == null)
            {
                go.kept = true;
            }
        }
    }

    public class GameObject : Object
    {
        /// <summary>Every object of the loaded scenes, for the host.</summary>
        public static readonly List<GameObject> all = new List<GameObject>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        internal bool kept;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
            {
                // As in Unity, the coroutines of an object made inactive stop for good.
                PlayerLoop.coroutines.RemoveAll(c => c.owner.gameObject == this);
            }
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
            {
                PlayerLoop.Call(component, "Awake");
            }
            return component;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>()
        {
            return GetComponents<T>().Concat(all.Where(o => o.transform.parent == transform).Select(o => o.GetComponentInChildren<T>()))
                .FirstOrDefault(c => c != null);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
            {
                PlayerLoop.Call(component, methodName, value);
            }
        }

        public static GameObject Find(string name) { return all.FirstOrDefault(o => o.name == name); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Code before the first yield runs here; the rest runs in the player loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Step())
            {
                PlayerLoop.coroutines.Add(coroutine);
            }
            return coroutine;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);
        internal Transform parent;

        public void SetParent(Transform parent) { this.parent = parent; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class Camera : Component
    {
        /// <summary>The first camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return GameObject.all.Where(o => o.activeSelf && o.CompareTag("MainCamera")).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class Collider : Component { }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// Each collider of an active object is a sphere of radius 0.5 round its position. As in Unity,
        /// a ray that starts inside a collider does not hit it. The nearest hit wins.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            foreach (Collider collider in GameObject.all.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>()).Where(c => c != null))
            {
                Vector3 p = collider.transform.position;
                float dx = p.x - origin.x, dy = p.y - origin.y, dz = p.z - origin.z;
                float along = (dx * direction.x + dy * direction.y + dz * direction.z) / length;
                float miss = dx * dx + dy * dy + dz * dz - along * along;
                float distance = along - (float)Math.Sqrt(0.25f - miss);
                if (miss <= 0.25f && distance >= 0 && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { isPlaying = true; }
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;

        internal bool Step()
        {
            bool running = routine.MoveNext();
            wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
            return running;
        }
    }

    public static class Application
    {
        /// <summary>Prints the address, as the platform's browser would open it.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    /// <summary>The engine's frames, which the host runs.</summary>
    public static class PlayerLoop
    {
        public const float frameTime = 0.02f;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Runs frames for the given time, at least one: Start before a behaviour's first Update,
        /// FixedUpdate unless time is frozen, Update, then the coroutines whose wait has run out in
        /// scaled time.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
            for (int frame = 0; frame < frames; frame++)
            {
                List<Coroutine> waiting = coroutines.ToList();
                List<MonoBehaviour> behaviours = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                foreach (string method in Time.timeScale == 0 ? new[] { "Update" } : new[] { "FixedUpdate", "Update" })
                {
                    foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeSelf))
                    {
                        Call(behaviour, method);
                    }
                }
                foreach (Coroutine coroutine in waiting.Where(coroutines.Contains))
                {
                    coroutine.wait -= frameTime * Time.timeScale;
                    if (coroutine.wait <= 0.0001f && !coroutine.Step())
                    {
                        coroutines.Remove(coroutine);
                    }
                }
            }
        }

        /// <summary>Unity calls these methods whether they are private or public.</summary>
        internal static void Call(Component component, string name, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : args);
        }
    }
}
