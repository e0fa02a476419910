// Stand-in for the Unity engine (UnityEngine): a plain scene of GameObjects and components, run
// frame by frame on a game clock. It draws nothing; it calls the behaviours' messages as Unity
// does, keeps PlayerPrefs in a file, and gives the host what Unity keeps inside (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Events { }
namespace UnityEngine.UI { }

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool _Destroyed;

        internal virtual bool IsDestroyed { get { return _Destroyed; } }

        /// <summary>
        /// Destroys at once, so the target equals null when this returns and no OnDisable is sent;
        /// Unity destroys at the end of the frame and sends OnDisable before OnDestroy.
        /// </summary>
        public static void Destroy(Object target)
        {
            var gameObject = target as GameObject;
            if (gameObject != null)
            {
                Engine.DestroyObject(gameObject);
            }
            else if (target is Component component && !component.IsDestroyed)
            {
                component.gameObject._Components.Remove(component);
                Engine.Destroyed(component);
            }
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            return Engine.Objects.Where(o => includeInactive || o.activeInHierarchy)
                .SelectMany(o => o._Components.OfType<T>()).ToArray();
        }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            var aNull = ReferenceEquals(a, null) || a.IsDestroyed;
            var bNull = ReferenceEquals(b, null) || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares references only, so a destroyed object is not Equal to null though == says it
        /// is; Unity's Equals treats it as null.
        /// </summary>
        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _Components = new List<Component>();
        private bool _ActiveSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            _Components.Add(transform);
            Engine.Objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return _ActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return _ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Turning an object inactive, here or through an inactive parent, sends nothing; Unity
        /// sends OnDisable to the behaviours that stop being active.
        /// </summary>
        public void SetActive(bool value)
        {
            var wasActive = activeInHierarchy;
            _ActiveSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                Engine.Activate(this);
            }
        }

        public T GetComponent<T>()
        {
            return _Components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            _Components.Add(component);
            if (activeInHierarchy)
            {
                Engine.Enable(component);
            }
            return component;
        }

        /// <summary>
        /// Calls the named method on every behaviour of this object that has it, whatever its
        /// visibility; throws when none has it (Unity's RequireReceiver).
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            var received = false;
            foreach (var component in _Components.ToArray())
            {
                received |= Engine.Call(component, methodName, value);
            }
            if (!received)
            {
                throw new MissingMethodException(name, methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        internal bool _Awoken;
        internal bool _Started;

        internal override bool IsDestroyed { get { return _Destroyed || gameObject._Destroyed; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public IEnumerator StartCoroutine(IEnumerator routine)
        {
            // On an inactive object a routine starts here and pauses until the object is active;
            // Unity refuses to start it, and deactivation stops coroutines for good.
            Engine.StartCoroutine(this, routine);
            return routine;
        }
    }

    public sealed class Transform : Component
    {
        private Transform _Parent;
        internal readonly List<Transform> _Children = new List<Transform>();

        public Vector3 localPosition;
        /// <summary>
        /// Starts all zero, not the identity rotation (w = 1) a new Unity Transform has.
        /// </summary>
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return _Parent; }
            set
            {
                var wasActive = gameObject.activeInHierarchy;
                if (_Parent != null) _Parent._Children.Remove(this);
                _Parent = value;
                if (_Parent != null) _Parent._Children.Add(this);
                if (!wasActive && gameObject.activeInHierarchy) Engine.Activate(gameObject);
            }
        }

        public Transform Find(string childName)
        {
            // Matches only a direct child's exact name; Unity's Find also follows a path through
            // several levels, such as Arm/Hand.
            return _Children.FirstOrDefault(child => child.gameObject.name == childName);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 back { get { return new Vector3(0, 0, -1); } }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            var half = angle * Math.PI / 360;
            var length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            var scale = (float)(Math.Sin(half) / length);
            return new Quaternion { x = axis.x * scale, y = axis.y * scale, z = axis.z * scale, w = (float)Math.Cos(half) };
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
        public static Color black { get { return new Color { a = 1 }; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
        public static string persistentDataPath { get; set; }

        /// <summary>Saves PlayerPrefs and marks the player as quitting; the host then ends.</summary>
        public static void Quit()
        {
            // Unity also sends OnApplicationQuit to behaviours before quitting; nothing is sent
            // here, and frames still run if the host calls them.
            PlayerPrefs.Save();
            Engine.IsQuitting = true;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.KeysDown.Contains(key);
        }
    }

    /// <summary>Integer preferences, kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> _Values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (_Values == null)
                {
                    _Values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
                        : new Dictionary<string, int>();
                }
                return _Values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        internal static void Forget()
        {
            _Values = null;
        }
    }

    /// <summary>
    /// What Unity keeps inside and a host needs: the scene's objects, the game clock and its frames,
    /// coroutines and timers, key presses, prefabs, and clearing the scene for the next one.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static double Time { get; private set; }
        public static float DeltaTime { get; private set; }
        public static bool IsQuitting { get; internal set; }

        internal static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        private static HashSet<KeyCode> _PressedKeys = new HashSet<KeyCode>();
        private static readonly List<Routine> _Routines = new List<Routine>();
        private static readonly List<Timer> _Timers = new List<Timer>();
        private static readonly Dictionary<string, Func<GameObject>> _Prefabs = new Dictionary<string, Func<GameObject>>();
        private const double Epsilon = 1e-6;
        private static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> _Methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

        private class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public double Due;
        }

        public class Timer
        {
            internal double Due;
            internal double Period;
            internal Action Tick;

            public void Cancel()
            {
                _Timers.Remove(this);
            }
        }

        public static void PressKey(KeyCode key)
        {
            _PressedKeys.Add(key);
        }

        public static void RegisterPrefab(string prefabName, Func<GameObject> builder)
        {
            _Prefabs[prefabName] = builder;
        }

        public static GameObject Instantiate(string prefabName)
        {
            return _Prefabs[prefabName]();
        }

        /// <summary>Runs a timer on the game clock: first after delay, then every period (0: once).</summary>
        public static Timer Schedule(double delay, double period, Action tick)
        {
            var timer = new Timer { Due = Time + delay, Period = period, Tick = tick };
            _Timers.Add(timer);
            return timer;
        }

        /// <summary>One frame of the given length: Start, Update, coroutines, timers.</summary>
        public static void Frame(float seconds)
        {
            KeysDown = _PressedKeys;
            _PressedKeys = new HashSet<KeyCode>();
            DeltaTime = seconds;
            Time += seconds;
            var behaviours = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o._Components).OfType<MonoBehaviour>().ToArray();
            foreach (var behaviour in behaviours.Where(b => !b._Started))
            {
                behaviour._Started = true;
                Call(behaviour, "Start", null);
            }
            foreach (var behaviour in behaviours.Where(b => !b.IsDestroyed && b.gameObject.activeInHierarchy))
            {
                Call(behaviour, "Update", null);
            }
            // A routine begun by this frame's Start or Update whose yield was no WaitForSeconds
            // above Epsilon steps again in this loop; Unity resumes it next frame.
            foreach (var routine in _Routines.ToArray())
            {
                if (routine.Owner.IsDestroyed) _Routines.Remove(routine);
                else if (routine.Owner.gameObject.activeInHierarchy && Time + Epsilon >= routine.Due) Step(routine);
            }
            foreach (var timer in _Timers.ToArray())
            {
                if (_Timers.Contains(timer) && Time + Epsilon >= timer.Due)
                {
                    if (timer.Period > 0) timer.Due += timer.Period;
                    else _Timers.Remove(timer);
                    timer.Tick();
                }
            }
            KeysDown.Clear();
        }

        /// <summary>Empties the scene, the clock and the cached PlayerPrefs, for the next scene.</summary>
        public static void Clear()
        {
            Objects.Clear();
            _Routines.Clear();
            _Timers.Clear();
            _Prefabs.Clear();
            _PressedKeys.Clear();
            KeysDown.Clear();
            Time = 0;
            IsQuitting = false;
            // Values set but not saved are lost here; Unity's PlayerPrefs keep them in memory
            // across scene loads.
            PlayerPrefs.Forget();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { Owner = owner, Body = body };
            _Routines.Add(routine);
            Step(routine);
        }

        private static void Step(Routine routine)
        {
            if (!routine.Body.MoveNext())
            {
                _Routines.Remove(routine);
                return;
            }
            // Any other yielded value, a nested routine included, is no wait; Unity waits for a
            // yielded coroutine or enumerator to finish.
            var wait = routine.Body.Current as WaitForSeconds;
            routine.Due = Time + (wait == null ? 0 : wait.Seconds);
        }

        /// <summary>Awake on first activation, then OnEnable, for the object and its active children.</summary>
        internal static void Activate(GameObject gameObject)
        {
            foreach (var component in gameObject._Components.ToArray())
            {
                Enable(component);
            }
            foreach (var child in gameObject.transform._Children.ToArray())
            {
                if (child.gameObject.activeSelf) Activate(child.gameObject);
            }
        }

        internal static void Enable(Component component)
        {
            if (!component._Awoken)
            {
                component._Awoken = true;
                Call(component, "Awake", null);
            }
            Call(component, "OnEnable", null);
        }

        internal static void DestroyObject(GameObject gameObject)
        {
            if (gameObject._Destroyed) return;
            foreach (var child in gameObject.transform._Children.ToArray())
            {
                DestroyObject(child.gameObject);
            }
            foreach (var component in gameObject._Components)
            {
                Destroyed(component);
            }
            gameObject._Destroyed = true;
            if (gameObject.transform.parent != null) gameObject.transform.parent._Children.Remove(gameObject.transform);
            Objects.Remove(gameObject);
        }

        internal static void Destroyed(Component component)
        {
            if (component._Awoken) Call(component, "OnDestroy", null);
            component._Destroyed = true;
        }

        /// <summary>Calls a message by name, declared on the type or a base type, of any visibility.</summary>
        internal static bool Call(object target, string methodName, object value)
        {
            var argumentCount = value == null ? 0 : 1;
            var key = Tuple.Create(target.GetType(), methodName, argumentCount);
            MethodInfo method;
            if (!_Methods.TryGetValue(key, out method))
            {
                for (var type = target.GetType(); type != null && method == null; type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == argumentCount);
                }
                _Methods[key] = method;
            }
            if (method == null) return false;
            var arguments = argumentCount == 0 ? null : new[] { Convert(value, method.GetParameters()[0].ParameterType) };
            try
            {
                method.Invoke(target, arguments);
            }
            catch (TargetInvocationException exception)
            {
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
            }
            return true;
        }

        private static object Convert(object value, Type type)
        {
            return type.IsEnum ? Enum.ToObject(type, value) : System.Convert.ChangeType(value, type);
        }
    }
}
