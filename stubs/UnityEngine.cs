// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members the project
// calls, and a small frame loop (Engine) that does the engine's part of calling the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // As in Unity, the object goes at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf = true;

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            AddComponent<Transform>().parent = parent;
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag; unlike Unity, which runs Awake and OnEnable at once on activation,
        /// scripts see it at the next Engine.Frame.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, which runs Awake inside AddComponent on an active object, the new script
        /// waits for the next Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            return component;
        }

        // A path such as "BG/BT_nothanks" names an active object and the names of its parents above it.
        public static GameObject Find(string path) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && Ends(o.transform, path));

        static bool Ends(Transform t, string path)
        {
            var names = path.Split('/');
            for (var i = names.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != names[i]) return false;
            return true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform Find(string path) => path.Split('/').Aggregate(this, (t, n) => t?.children.FirstOrDefault(c => c.name == n));
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting it runs no OnEnable or OnDisable at once, unlike Unity; disabling and
        /// re-enabling while the object stays active never runs OnEnable again here.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, wasEnabled;

        public void StartCoroutine(string methodName)
        {
            var routine = new Engine.Routine { owner = this, name = methodName, steps = (IEnumerator)Engine.Method(this, methodName).Invoke(this, null) };
            Engine.routines.Add(routine);
            Engine.Resume(routine);
        }

        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    // The engine's part: wakes, enables and starts the scripts of active objects, then each frame calls
    // FixedUpdate and Update, resumes coroutines, runs what is Invoked and removes what was destroyed.
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string name, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();

        // A new scene: nothing of the last one stays.
        public static void Clear()
        {
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            invokes.Clear();
            destroyed.Clear();
            Time.time = 0;
        }

        internal static MethodInfo Method(object target, string name) => target.GetType().GetMethod(name,
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

        static void Call(MonoBehaviour b, string name) => Method(b, name)?.Invoke(b, null);

        internal static void Resume(Routine routine)
        {
            if (routine.steps.MoveNext())
                routine.at = Time.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            else
                routines.Remove(routine);
        }

        public static void Frame()
        {
            RemoveDestroyed();
            // No OnDisable is called when an object goes inactive, unlike Unity; the flag only
            // lets OnEnable run again when it returns.
            foreach (var b in behaviours.Where(b => !b.gameObject.activeInHierarchy)) b.wasEnabled = false;
            var live = behaviours.Where(b => b.gameObject.activeInHierarchy).ToList();
            foreach (var b in live)
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled && !b.wasEnabled)
                {
                    b.wasEnabled = true;
                    Call(b, "OnEnable");
                }
            }
            foreach (var b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // FixedUpdate runs exactly once per frame, whereas Unity runs it on its own fixed
            // step, zero or more times a frame.
            foreach (var b in live.Where(b => b.enabled)) Call(b, "FixedUpdate");
            foreach (var b in live.Where(b => b.enabled)) Call(b, "Update");
            foreach (var r in routines.Where(r => r.at <= Time.time).ToList()) Resume(r);
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                Call(i.owner, i.name);
            }
            RemoveDestroyed();
            Time.time += Time.deltaTime;
        }

        // Runs the frames of that many seconds.
        public static void Run(float seconds)
        {
            for (var end = Time.time + seconds; Time.time < end;) Frame();
        }

        static bool Gone(Transform t) => t != null && (destroyed.Contains(t.gameObject) || Gone(t.parent));

        static void RemoveDestroyed()
        {
            objects.RemoveAll(o => Gone(o.transform));
            behaviours.RemoveAll(b => Gone(b.transform));
            routines.RemoveAll(r => Gone(r.owner.transform));
            invokes.RemoveAll(i => Gone(i.owner.transform));
            foreach (var o in destroyed) o.transform.parent = null;
            destroyed.Clear();
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // The phone's speaker: a clip handed to it is taken as heard.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip) => this.clip = clip;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    // Looks in the Resources folder that the build copies beside the program; null where nothing is, as in Unity.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, Path.GetFileName(path) + ".*").Any();
            return found ? new T { name = path } : null;
        }
    }

    // An orthographic camera, one world unit a pixel, centred on its own position.
    public class Camera : Behaviour
    {
        /// <summary>
        /// The first object with a Camera, enabled or not and with any tag; Unity takes only an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3(transform.position.x + p.x - Screen.width / 2f, transform.position.y + p.y - Screen.height / 2f, p.z);
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size, where Unity reports the device's screen.
        /// </summary>
        public static int width = 640, height = 1136;
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at 0.125 s, so eight frames make a second; in Unity it is measured each frame.
        /// </summary>
        public static float deltaTime = 0.125f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    // The phone's storage: key=value lines in a file, read and written at each call, so a save can be written by hand.
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            var values = new Dictionary<string, string>();
            foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                if (line.Contains('='))
                    values[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            return values;
        }

        public static string GetString(string key, string defaultValue = "") => Read().TryGetValue(key, out var v) ? v : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => int.Parse(GetString(key, defaultValue.ToString()));

        public static float GetFloat(string key, float defaultValue = 0) =>
            float.Parse(GetString(key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);

        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void SetFloat(string key, float value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetString(string key, string value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
