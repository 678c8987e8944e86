// Stand-in for the Unity engine (not Unity itself): objects, components and transforms, with only
// the members the game's scripts call, behaving as Unity does.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original) => Host.Clone(original);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);

        public static void Destroy(Object obj)
        {
            if (obj != null) Host.destroyQueue.Add(obj);
        }

        // The object (a root, as in Unity) outlives scene loads.
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true, isPrefab, kept;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            components.Add(transform);
            transform.gameObject = this;
            Host.objects.Add(this);
        }

        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeSelf; set => SetActive(value); }

        internal bool inScene
        {
            get
            {
                Transform root = transform;
                while (root.parent != null) root = root.parent;
                return !destroyed && !root.gameObject.isPrefab;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            activeSelfField = value;
            Host.Refresh(this);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Host.Added(c);
            return c;
        }

        public static GameObject Find(string name) => Host.Live().Find(o => o.name == name);
        /// <summary>
        /// A tag with no match gives null in this stub, and the array below is empty. Unity instead
        /// throws for a tag not defined in the tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.Live().Find(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().FindAll(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true, awoken, onEnabled, started;

        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                Host.Refresh(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));
        public void CancelInvoke() => Host.invokes.RemoveAll(i => i.owner == this);
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentField; set => SetParent(value); }

        /// <summary>
        /// Private here, though public in Unity.
        /// </summary>
        Vector3 lossyScale => parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale);

        public Vector3 position
        {
            get => parentField == null ? localPosition : parentField.position + parentField.rotation * Vector3.Scale(parentField.lossyScale, localPosition);
            set => localPosition = parentField == null ? value : Vector3.Unscale(Quaternion.Inverse(parentField.rotation) * (value - parentField.position), parentField.lossyScale);
        }

        public Quaternion rotation
        {
            get => parentField == null ? localRotation : parentField.rotation * localRotation;
            set => localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

        // Keeps the world position and rotation, as Unity's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentField?.children.Remove(this);
            parentField = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
        }

        internal void Attach(Transform newParent)
        {
            parentField = newParent;
            newParent.children.Add(this);
        }
    }
}
