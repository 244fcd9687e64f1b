// Stand-in for the Unity engine: objects, components, behaviours and transforms, and Engine, the
// host's side (frames, keys, scene layouts). No physics, rendering or sound is simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;

        public virtual string name { get { return ownName; } set { ownName = value; } }

        /// <summary>Takes a game object out of the frames and out of Find.</summary>
        public static void Destroy(Object obj)
        {
            // In this stub, destruction is immediate and covers game objects only; destroying a
            // component does nothing. Unity destroys components too and delays either until after
            // the current Update loop.
            if (obj is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
            }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>Deactivating stops the coroutines of the object's behaviours, as in the engine.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
            {
                components.OfType<MonoBehaviour>().ToList().ForEach(b => b.routines.Clear());
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls methodName, private ones too, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                // A name that no behaviour defines is skipped silently. Unity's SendMessage by
                // default logs an error when no receiver is found.
                behaviour.Call(methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            // This stub finds inactive objects too, unlike Unity, where GameObject.Find returns
            // only active ones.
            return Engine.objects.Find(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal class Routine
        {
            public IEnumerator steps;
            public float wait;
        }

        internal readonly List<Routine> routines = new List<Routine>();
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>Runs the routine to its first yield at once; frames advance it from there.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine { steps = routine };
            if (Advance(running))
            {
                routines.Add(running);
            }
        }

        static bool Advance(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                return false;
            }
            routine.wait = (routine.steps.Current as WaitForSeconds)?.seconds ?? 0;
            return true;
        }

        internal void AdvanceRoutines()
        {
            foreach (var routine in routines.ToList())
            {
                routine.wait -= Time.deltaTime;
                if (routine.wait <= 0 && !Advance(routine))
                {
                    routines.Remove(routine);
                }
            }
        }

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var arguments = method?.GetParameters().Length > 0 ? new[] { value } : null;
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Transform parentTransform;
        public Vector3 eulerAngles;

        /// <summary>The world position; a child keeps its place relative to its parent.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                parentTransform = value;
                position = world;
            }
        }

        public void Translate(Vector3 translation)
        {
            // Here the move is in world space whatever the rotation. Unity's Translate by default
            // moves along the object's own axes.
            position += translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }

    /// <summary>
    /// The host's side of the engine, for the start and the tests: the current scene's objects,
    /// the layout that SceneManager.LoadScene calls, keys, quitting and frames.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>();
        public static Action<string> layout;
        public static bool quitAsked;

        public static void Press(string key)
        {
            held.Add(key);
            pressed.Add(key);
        }

        public static void Release(string key)
        {
            held.Remove(key);
        }

        /// <summary>
        /// One frame: each enabled MonoBehaviour of an active object gets Start once, then Update;
        /// then the coroutines of each behaviour on an active object, enabled or not, advance by the
        /// scaled time.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            down = new HashSet<string>(pressed);
            pressed.Clear();
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.started && Runs(b)))
            {
                behaviour.Call("Update");
            }
            foreach (var behaviour in behaviours.Where(OnActiveObject))
            {
                behaviour.AdvanceRoutines();
            }
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && OnActiveObject(behaviour);
        }

        static bool OnActiveObject(MonoBehaviour behaviour)
        {
            return behaviour.gameObject.activeSelf && objects.Contains(behaviour.gameObject);
        }
    }
}
