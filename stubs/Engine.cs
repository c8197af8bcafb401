// Stand-in for the Unity engine (UnityEngine), with only the members that the game calls: objects and components,
// the frame loop, PlayerPrefs and audio. Engine is the host's part that Unity plays: it runs the frame loop for a
// given time and begins again from an empty scene.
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
        internal bool destroyed;

        // as in Unity, a destroyed object equals null
        static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Gone(a) && Gone(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        // copies a prefab with its children and components; references inside it point at the copies
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            Object Map(Object o) { return !(o is null) && copies.TryGetValue(o, out Object m) ? m : o; }
            GameObject copy = Copy(original, null, copies);
            foreach (Component c in copies.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value is Object o) f.SetValue(c, Map(o));
                        if (value is Object[] items)
                        {
                            var mapped = (Object[])items.Clone();
                            for (int i = 0; i < mapped.Length; i++) mapped[i] = Map(mapped[i]);
                            f.SetValue(c, mapped);
                        }
                    }
            Engine.Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            // The copy keeps the source's name unchanged, whereas Unity's Instantiate appends
            // "(Clone)"; the panel names that the tests read rest on this.
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
                copy.components.Add((Component)(copies[c] = c.CopyTo(copy)));
            foreach (Transform child in source.transform)
                Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        /// <summary>
        /// Destroys at once, while Unity defers destruction to the end of the current frame; the
        /// argument is cast to GameObject, so passing a component throws here, where Unity would
        /// remove just that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var go = (GameObject)obj;
            go.transform.parent = null;
            Mark(go);
            Engine.objects.RemoveAll(o => o.destroyed);
        }

        static void Mark(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform) Mark(child.gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(transform = new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only Awake is called, on the first activation; OnEnable and OnDisable, which Unity calls
        /// on each change, are never called here.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        // reaches private methods too; the value is passed where one is given
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently, whereas Unity's default
            // SendMessage logs an error when nothing receives it.
            foreach (Component c in components.ToArray()) c.Call(methodName, value);
        }

        public static GameObject Find(string name) { return Engine.objects.LastOrDefault(o => o.name == name && o.activeInHierarchy); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }

        internal void Call(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(this, value == null ? null : new[] { value });
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // fires even while the object is inactive, but not once it is destroyed
        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<Action> nextFrame = new List<Action>();
        static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static int frame;

        // Awake, the first time an object is active
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (awoken.Add(b)) b.Call("Awake");
            foreach (Transform child in go.transform) Wake(child.gameObject);
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
            {
                Time.time = ++frame * Time.deltaTime;
                Action[] later = nextFrame.ToArray();
                nextFrame.Clear();
                foreach (Action a in later) a();
                MonoBehaviour[] live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
                foreach (MonoBehaviour b in live)
                    if (b.enabled && !b.destroyed && started.Add(b)) b.Call("Start");
                foreach (MonoBehaviour b in live)
                    if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) b.Call("Update");
                foreach (var call in invokes.Where(c => c.time <= Time.time).ToArray())
                {
                    invokes.Remove(call);
                    if (!call.target.destroyed) call.target.Call(call.method);
                }
            }
        }

        // begins again from an empty scene
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
            invokes.Clear();
            nextFrame.Clear();
            awoken.Clear();
            started.Clear();
            frame = 0;
            Time.time = 0;
            AudioListener.volume = 1;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at 0.05 s, so Engine.Run advances 20 frames per simulated second, while Unity
        /// measures each real frame.
        /// </summary>
        public static float deltaTime { get { return 0.05f; } }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }

    // kept in a file in the working directory, read back on the next run
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> ints;

        static Dictionary<string, int> Ints
        {
            get
            {
                return ints ??= File.Exists(path)
                    ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Ints.TryGetValue(key, out int value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { Ints[key] = value; }
        public static void Save() { File.WriteAllLines(path, Ints.Select(p => p.Key + "=" + p.Value)); }
        public static void DeleteAll() { Ints.Clear(); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }

    public class Texture : Object { }

    // prints the clip it plays, nothing while the volume is 0
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            PlayOneShot(clip);
        }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip)
        {
            if (AudioListener.volume > 0) Console.WriteLine("Audio " + clip.name);
        }
    }

    public class EllipsoidParticleEmitter : Component
    {
        /// <summary>
        /// Setting emit has no effect in this stub; in Unity's legacy emitter it turns on automatic
        /// emission each frame.
        /// </summary>
        public bool emit;
        public void Emit() { Console.WriteLine("Particles " + gameObject.name); }
    }

    public class BoxCollider : Behaviour { }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
