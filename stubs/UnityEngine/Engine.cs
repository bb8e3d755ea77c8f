// Stand-in for the Unity engine's core, which no registry serves: game objects, components, the
// scene, the frame loop, Invoke and coroutines. No renderer, physics or sound. Only the members that
// src/ calls, and what the example host needs to build a scene and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                Engine.Wake(this);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// Positions are kept in world space. Moving a transform moves its children with it.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        public Quaternion rotation = Quaternion.identity;
        Vector3 place;
        Transform up;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 forward { get; private set; } = new Vector3(0, 0, 1);

        public Vector3 position
        {
            get { return place; }
            set
            {
                Vector3 delta = value - place;
                place = value;
                foreach (Transform child in children)
                {
                    child.position += delta;
                }
            }
        }

        public Transform parent
        {
            get { return up; }
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - place;
            if (direction.magnitude > 0)
            {
                forward = direction * (1 / direction.magnitude);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// The engine calls Awake, Start, FixedUpdate, Update and other messages by name, private ones too.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { due = Time.time + time, behaviour = this, method = methodName });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(c => c.behaviour == this && c.method == methodName);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.StartCoroutine((IEnumerator)Engine.Send(this, methodName));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// The scene is changed at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    /// <summary>
    /// The scene and the frame loop, driven by the host that plays the engine's part.
    /// </summary>
    public static class Engine
    {
        internal class Call
        {
            public float due;
            public MonoBehaviour behaviour;
            public string method;
            public IEnumerator routine;
        }

        /// <summary>Builds scene n by creating its game objects.</summary>
        public static Action<int> BuildScene;
        public static bool quit;
        internal static int pending = -1;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly List<Call> routines = new List<Call>();

        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

        public static IEnumerable<MonoBehaviour> Behaviours
        {
            get { return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList(); }
        }

        /// <summary>
        /// Drops the scene's objects, invokes and coroutines, builds scene n and wakes what is active.
        /// </summary>
        public static void Load(int index)
        {
            pending = -1;
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            Application.loadedLevel = index;
            BuildScene(index);
            foreach (GameObject root in Objects.Where(o => o.transform.parent == null && o.activeSelf))
            {
                Wake(root);
            }
        }

        /// <summary>
        /// Awake runs once for each behaviour, once the whole subtree is active.
        /// </summary>
        internal static void Wake(GameObject root)
        {
            var subtree = new List<GameObject>();
            Collect(root, subtree);
            foreach (MonoBehaviour behaviour in subtree.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!behaviour.awake)
                {
                    behaviour.awake = true;
                    Send(behaviour, "Awake");
                }
            }
        }

        static void Collect(GameObject root, List<GameObject> subtree)
        {
            if (root.activeSelf)
            {
                subtree.Add(root);
                foreach (Transform child in root.transform)
                {
                    Collect(child.gameObject, subtree);
                }
            }
        }

        /// <summary>
        /// One frame of seconds unscaled: Start, FixedUpdate (not at timeScale 0), Update, then the
        /// invokes and coroutines that are due on scaled time, and at the end a pending scene load.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours)
            {
                if (!behaviour.started && Live(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                Run("FixedUpdate");
            }
            Run("Update");
            Time.time += Time.deltaTime;
            for (Call call = Due(); call != null; call = Due())
            {
                invokes.Remove(call);
                Send(call.behaviour, call.method);
            }
            foreach (Call call in routines.Where(r => r.due <= Time.time).ToList())
            {
                Step(call);
            }
            EndOfFrame();
        }

        /// <summary>Loads the scene asked for during the frame, if any, and tells whether it did.</summary>
        public static bool EndOfFrame()
        {
            if (pending < 0)
            {
                return false;
            }
            Load(pending);
            return true;
        }

        /// <summary>
        /// Sends a message to every behaviour on the object, as a collision or trigger does.
        /// </summary>
        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, args);
            }
        }

        /// <summary>
        /// Calls the named method if the behaviour has one. An exception is logged, as the engine does.
        /// </summary>
        public static object Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
                return null;
            }
        }

        internal static void StartCoroutine(IEnumerator routine)
        {
            var call = new Call { routine = routine };
            routines.Add(call);
            Step(call);
        }

        static void Step(Call call)
        {
            if (!call.routine.MoveNext())
            {
                routines.Remove(call);
                return;
            }
            var wait = call.routine.Current as WaitForSeconds;
            call.due = Time.time + (wait == null ? Time.deltaTime : wait.seconds);
        }

        static Call Due()
        {
            return invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).FirstOrDefault();
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void Run(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours)
            {
                if (behaviour.started && Live(behaviour))
                {
                    Send(behaviour, message);
                }
            }
        }
    }
}
