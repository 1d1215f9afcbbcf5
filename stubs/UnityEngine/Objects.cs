// Stand-in for the Unity engine: game objects, components and transforms in plain form.
// Host.cs runs their frames; no renderer or physics is rebuilt.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Alive { get { return true; } }

        // As in Unity, an object that its scene dropped counts as false.
        public static implicit operator bool(Object o)
        {
            return o is not null && o.Alive;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Only this object is marked, so its children are still dropped on a scene load here,
            // while Unity keeps a kept root's whole hierarchy.
            Component component = target as Component;
            (component != null ? component.gameObject : (GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept, dropped;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        internal override bool Alive { get { return !dropped; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Here SetActive only flips the flag and Awake waits for the next Host.Frame, while
            // Unity runs Awake at once on first activation.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = System.Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        // The host's physics delivers OnCollisionEnter and OnTriggerEnter this way.
        public void SendMessage(string methodName, object value)
        {
            // A message that no script receives is ignored here, while Unity's SendMessage logs an
            // error by default.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                Host.Call(behaviour, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal override bool Alive { get { return gameObject.Alive; } }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Fires once the delay has passed in scaled time.
        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Pending { target = this, method = methodName, due = Host.now + time });
        }
    }

    public class Transform : Component
    {
        Vector3 local;

        public Transform parent;
        /// <summary>
        /// Position is a plain field here that the parent doesn't move, unlike Unity's world
        /// position.
        /// </summary>
        public Vector3 position;

        public Vector3 localEulerAngles
        {
            get { return local; }
            set { local = Wrap(value); }
        }

        public Vector3 eulerAngles
        {
            get { return parent == null ? local : Wrap(parent.eulerAngles + local); }
            set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEulerAngles = local + new Vector3(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            eulerAngles = new Vector3(Mathf.Atan2(-d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)), Mathf.Atan2(d.x, d.z), 0) * Mathf.Rad2Deg;
        }

        static Vector3 Wrap(Vector3 angles)
        {
            return new Vector3(Mathf.Repeat(angles.x, 360), Mathf.Repeat(angles.y, 360), Mathf.Repeat(angles.z, 360));
        }
    }
}
