// Stand-in of the Unity engine, not the engine: objects, components and their lifecycle, as far as the game's scripts and the player use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }
        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : (object)a == b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Accepts only a GameObject; a component throws InvalidCastException here, while Unity
        /// keeps the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }

        /// <summary>
        /// Destroys at once and never calls OnDestroy, while Unity defers destruction to the end of
        /// the frame and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object target)
        {
            GameObject g = target as GameObject;
            if (g != null)
            {
                if (g.activeSelf) g.Each("OnDisable");
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                GameObject.all.Remove(g);
                Engine.routines.RemoveAll(r => r.owner.gameObject == g);
            }
            else if (target is Component c && c.gameObject.components.Remove(c))
            {
                if (c.gameObject.activeSelf && c.awoken) c.Call("OnDisable");
                c.destroyed = true;
                Engine.routines.RemoveAll(r => r.owner == c);
            }
        }
    }

    public class GameObject : Object
    {
        /// <summary>The stand-in's world: every live object, in the order it was made.</summary>
        public static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public bool activeSelf { get { return active; } }

        /// <summary>Finds a live object by name, inactive ones too (the player enables them).</summary>
        public static GameObject Find(string name) { return all.Find(g => g.name == name); }

        /// <summary>Activating wakes the components that have not been woken yet (Awake), then enables them all.</summary>
        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            active = value;
            if (value)
            {
                Each("OnEnable");
            }
            else
            {
                Each("OnDisable");
                Engine.routines.RemoveAll(r => r.owner.gameObject == this);
            }
        }

        internal void Each(string method)
        {
            foreach (Component c in components.ToArray())
            {
                if (!c.awoken && method == "OnEnable")
                {
                    c.awoken = true;
                    c.Call("Awake");
                }
                if (c.awoken && !c.destroyed) c.Call(method);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (active)
            {
                c.awoken = true;
                c.Call("Awake");
                c.Call("OnEnable");
            }
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>Calls the method on every component of an active object, private ones too; a receiver with no parameter ignores the value.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!active) return;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                // Any component with a matching method receives it here, while Unity sends only to
                // MonoBehaviours.
                MethodInfo m = c.GetType().GetMethods(Component.Flags)
                    .Where(x => x.Name == methodName && x.GetParameters().Length <= 1)
                    .OrderBy(x => (x.GetParameters().Length == 1) != (value != null)).FirstOrDefault();
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                // A string is converted to the parameter's type, e.g. "2" to int 2, which Unity's
                // SendMessage does not do.
                c.Invoke(m, ps.Length == 0 ? null : new[] { value is string && ps[0].ParameterType != typeof(string) ? System.Convert.ChangeType(value, ps[0].ParameterType) : value });
                received = true;
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal object Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, Flags);
            return m == null ? null : Invoke(m, args);
        }

        // As in Unity, an exception in a script is logged and the game goes on.
        internal object Invoke(MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        public override string ToString() { return GetType().Name; }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield now, the rest in later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing, while Unity's StartCoroutine returns a Coroutine handle.
            Engine.Routine r = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public override string ToString() { return "Transform position=" + position + " localScale=" + localScale; }
    }
}
