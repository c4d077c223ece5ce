// Stand-in for the Unity engine, which cannot be had here: not the engine, only the members that
// src/ calls, plus StandIn (Run moves a simulated clock frame by frame; Unload ends the scene).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string _header) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type _type) { } }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float _x, float _y) { x = _x; y = _y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 zero => new Vector3(0, 0, 0);
    }

    public struct Rect { public float width, height; }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float _r, float _g, float _b, float _a = 1) { r = _r; g = _g; b = _b; a = _a; }
        public static Color clear => new Color(0, 0, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class Mathf
    {
        public static float Lerp(float _a, float _b, float _t) => _a + (_b - _a) * Math.Clamp(_t, 0, 1);
        public static float Abs(float _value) => Math.Abs(_value);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int _min, int _max) => random.Next(_min, _max);
    }

    public static class Debug
    {
        public static void Log(object _message) => Console.WriteLine(_message);
    }

    public static class Input
    {
        // No pointer here: the host taps components directly.
        public static bool GetMouseButtonUp(int _button) => false;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    // In memory; Save writes key=value lines to $PLAYERPREFS_FILE (default PlayerPrefs.txt in the
    // working folder), which the next start reads back.
    public static class PlayerPrefs
    {
        static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
        static readonly Dictionary<string, int> values = File.Exists(path)
            ? File.ReadLines(path).Where(l => l.Contains('=')).Select(l => l.Split('=')).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string _key, int _defaultValue = 0) => values.TryGetValue(_key, out int value) ? value : _defaultValue;
        public static void SetInt(string _key, int _value) => values[_key] = _value;
        public static void DeleteAll() => values.Clear();
        public static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }

    public class Object
    {
        public virtual string name { get; set; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object { public string text { get; internal set; } }

    public static class Resources
    {
        // A TextAsset is a real file under Resources/ beside the program; other assets are blank
        // placeholders named by their path.
        public static T Load<T>(string _path) where T : Object, new()
        {
            // Any type but TextAsset gives a new object named by the path whether or not such an
            // asset exists, where Unity returns null for a path it cannot load.
            if (typeof(T) != typeof(TextAsset))
                return new T { name = _path };
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(_path));
            // A missing folder makes Directory.GetFiles throw here, where Unity's Load returns
            // null; a file with any extension matches.
            string file = Directory.GetFiles(folder, Path.GetFileName(_path) + ".*").FirstOrDefault();
            return file == null ? null : new TextAsset { name = _path, text = File.ReadAllText(file) } as T;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string _name)
        {
            name = _name;
            all.Add(this);
            // Every object gets a RectTransform here, where Unity's new GameObject gets a plain
            // Transform.
            AddComponent<RectTransform>();
        }

        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>();
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Awake and OnEnable run at once on an active object, else when it is first activated.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
                behaviour.Enable();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // What it shows wakes (Awake, OnEnable); what it hides gets OnDisable and loses its coroutines.
        public void SetActive(bool _value)
        {
            List<GameObject> wasActive = all.Where(o => o.activeInHierarchy && o.IsUnder(this)).ToList();
            active = _value;
            List<GameObject> isActive = all.Where(o => o.activeInHierarchy && o.IsUnder(this)).ToList();
            foreach (MonoBehaviour behaviour in wasActive.Except(isActive).SelectMany(o => o.GetComponents<MonoBehaviour>()))
                behaviour.Disable();
            foreach (MonoBehaviour behaviour in isActive.Except(wasActive).SelectMany(o => o.GetComponents<MonoBehaviour>()))
                behaviour.Enable();
        }

        bool IsUnder(GameObject _root) => this == _root || (transform.parent != null && transform.parent.gameObject.IsUnder(_root));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        /// <summary>
        /// Setting parent only stores the reference here; Unity moves the object in the hierarchy
        /// and keeps its world position by changing the local values.
        /// </summary>
        public Transform parent { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        /// <summary>
        /// rect is always sizeDelta here; in Unity the two are equal only when the anchors meet at
        /// one point.
        /// </summary>
        public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                SendMessage("Awake");
            }
            SendMessage("OnEnable");
        }

        internal void Disable()
        {
            SendMessage("OnDisable");
            StopAllCoroutines();
        }

        // Calls a method by name, private ones and those of base classes too, as the engine does.
        internal void SendMessage(string _methodName)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(_methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(this, null);
                    return;
                }
            }
        }

        // Runs to the first yield at once, like the engine.
        public void StartCoroutine(IEnumerator _routine)
        {
            if (_routine.MoveNext())
                StandIn.coroutines.Add((this, _routine));
        }

        public void StopAllCoroutines() => StandIn.coroutines.RemoveAll(c => c.owner == this);

        // Runs even when the object has been deactivated since, as in the engine.
        public void Invoke(string _methodName, float _time) => StandIn.invokes.Add((this, _methodName, Time.time + _time));
    }

    public abstract class YieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WaitForSeconds : YieldInstruction
    {
        readonly float until;
        /// <summary>
        /// The wait counts from construction here; Unity counts from the frame the routine yields
        /// it.
        /// </summary>
        public WaitForSeconds(float _seconds) { until = Time.time + _seconds; }
        public override bool keepWaiting => Time.time < until;
    }

    public class WaitWhile : YieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> _predicate) { predicate = _predicate; }
        public override bool keepWaiting => predicate();
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    // No clips here: every state lasts one second and starts again when a parameter changes.
    public class Animator : Component
    {
        readonly Dictionary<string, int> parameters = new Dictionary<string, int>();
        float stateStart;

        void Set(string _name, int _value)
        {
            if (GetInteger(_name) != _value)
                stateStart = Time.time;
            parameters[_name] = _value;
        }

        public void SetInteger(string _name, int _value) => Set(_name, _value);
        public void SetBool(string _name, bool _value) => Set(_name, _value ? 1 : 0);
        /// <summary>
        /// The trigger stays set here until it is changed; Unity clears a trigger once a transition
        /// consumes it.
        /// </summary>
        public void SetTrigger(string _name) => Set(_name, 1);
        public int GetInteger(string _name) => parameters.GetValueOrDefault(_name);
        public bool GetBool(string _name) => GetInteger(_name) != 0;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int _layer) => new AnimatorStateInfo { normalizedTime = Time.time - stateStart };
        public override string ToString() => string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value));
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false here, where a non-looping Unity system stops when its
        /// duration ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Nothing is played here; only the clip's name is logged, where Unity plays the clip
        /// through a temporary audio source.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip _clip, Vector3 _position) => Debug.Log("Sound: " + _clip.name);
    }

    // Stand-in only: the engine's player loop.
    public static class StandIn
    {
        // 1/64 s is exact in binary, so a one-second wait is exactly 64 frames.
        public const float FrameTime = 1f / 64;
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

        // Runs frames for _seconds (one at least): Start, Update, due Invokes, then coroutines.
        public static void Run(float _seconds)
        {
            for (int frame = Math.Max(1, (int)Math.Round(_seconds / FrameTime)); frame > 0; frame--)
            {
                Time.deltaTime = FrameTime;
                Time.time += FrameTime;
                List<MonoBehaviour> live = GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
                {
                    behaviour.started = true;
                    behaviour.SendMessage("Start");
                }
                foreach (MonoBehaviour behaviour in live)
                    behaviour.SendMessage("Update");
                foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList())
                {
                    invokes.Remove(invoke);
                    invoke.owner.SendMessage(invoke.method);
                }
                foreach (var coroutine in coroutines.ToList())
                {
                    // A yielded IEnumerator is not waited for here, so the routine resumes on the
                    // next frame; Unity first runs the nested routine to its end.
                    if (!coroutines.Contains(coroutine) || (coroutine.routine.Current is YieldInstruction wait && wait.keepWaiting))
                        continue;
                    if (!coroutine.routine.MoveNext())
                        coroutines.Remove(coroutine);
                }
            }
        }

        // Ends the scene as quitting does: OnDisable on every shown behaviour, then nothing is left.
        public static void Unload()
        {
            foreach (MonoBehaviour behaviour in GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()))
                behaviour.SendMessage("OnDisable");
            GameObject.all.Clear();
            coroutines.Clear();
            invokes.Clear();
        }
    }
}
