// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform): the members that the game's scripts call,
// behaving as Unity does where the scripts rely on it. Host runs the scenes and the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool Gone => destroyed;

        // As in Unity, a destroyed object compares equal to null.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Gone;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, since a component fails this cast. Unity
            // copies a component's whole GameObject.
            GameObject copy = ((GameObject)(Object)original).CloneTree(null);
            copy.name += "(Clone)";
            Host.Wake(copy);
            return (T)(Object)copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);

        // At once: OnDestroy sent and the object gone before the caller goes on.
        public static void DestroyImmediate(Object obj) => Host.Kill((GameObject)obj);

        /// <summary>
        /// A component fails this cast. Unity accepts one and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;
        internal bool kept;
        internal bool prefab;
        public string tag = "Untagged";

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Host.objects.Add(this);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
        }

        public Transform transform { get; private set; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && Host.objects.Contains(this))
                Host.Wake(behaviour);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            if (value)
                Host.Wake(this);
        }

        // Only objects active in the loaded scene or kept by DontDestroyOnLoad, never prefabs.
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        // A deep copy: each component copied memberwise and handed to its copy.
        internal GameObject CloneTree(Transform parent)
        {
            GameObject copy = (GameObject)MemberwiseClone();
            copy.components = components.Select(c => c.CloneFor(copy)).ToList();
            copy.transform = (Transform)copy.components[0];
            copy.kept = copy.prefab = false;
            copy.transform.SetParent(parent);
            Host.objects.Add(copy);
            foreach (Transform child in transform.children)
                child.gameObject.CloneTree(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool Gone => gameObject == null || gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                // Turning off sends no OnDisable, here or in SetActive. Unity sends it.
                if (on == value)
                    return;
                on = value;
                if (value && this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
                    Host.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => Host.Later(this, time, () => Host.Send(this, methodName));

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
            else
                StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        // Runs to the first yield at once; a yielded WaitForSeconds waits that much game time,
        // anything else a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Host.Later(this, routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => StartCoroutine(routine));
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public int childCount => children.Count;

        /// <summary>
        /// Parents' rotation and scale are ignored here. Unity's position applies them.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// Keeps localPosition. Unity's SetParent keeps the world position unless told otherwise.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
                throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            return children[index];
        }

        // A child by name, inactive ones too.
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

        public Transform FindChild(string name) => Find(name);

        public int GetSiblingIndex() => parent == null ? 0 : parent.children.IndexOf(this);

        internal override Component CloneFor(GameObject owner)
        {
            Transform copy = (Transform)base.CloneFor(owner);
            copy.parentTransform = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    // The Transform of UI objects.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector3 anchoredPosition3D;

        public Vector2 anchoredPosition
        {
            get => new Vector2(anchoredPosition3D.x, anchoredPosition3D.y);
            set => anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z);
        }
    }
}
