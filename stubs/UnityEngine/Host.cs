// Not Unity's API: the host-facing side of the Unity stand-in, with which example/ and the tests
// play the engine's part: the build's scene list, scene loading, the frame loop, taps, trigger
// overlaps and messages to every object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        class Task
        {
            public MonoBehaviour owner;
            public int frame;
            public float due;
            public Action action;
        }

        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Task> tasks = new List<Task>();
        static readonly Dictionary<Collider2D, GameObject> overlaps = new Dictionary<Collider2D, GameObject>();
        // Every scene object, kept ones included, in the order they were made.
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static bool building;
        internal static int? pending;
        internal static int frames;
        internal static int level = -1;

        internal static string levelName => level < 0 ? string.Empty : scenes[level].name;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        // Takes a scene object out of the scene: it and its children are then a prefab.
        public static void Prefab(GameObject root)
        {
            root.prefab = true;
            objects.Remove(root);
            foreach (Transform child in root.transform.children)
                Prefab(child.gameObject);
        }

        // The first scene, as the player starts the app: no OnLevelWasLoaded, as in Unity.
        public static void Load(int index) => Open(index, false);

        // A scene is built whole before any of its objects hears Awake or OnEnable.
        static void Open(int index, bool announce)
        {
            foreach (GameObject root in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                Kill(root);
            level = index;
            int first = objects.Count;
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject root in objects.Skip(first).Where(g => g.transform.parent == null).ToList())
                Wake(root);
            if (announce)
                Broadcast("OnLevelWasLoaded", index);
        }

        // Destroys everything, kept objects too, and starts the clock again.
        public static void Reset()
        {
            foreach (GameObject root in objects.Where(g => g.transform.parent == null).ToList())
                Kill(root);
            tasks.Clear();
            overlaps.Clear();
            doomed.Clear();
            pending = null;
            frames = 0;
            level = -1;
        }

        public static void Frame()
        {
            frames++;
            foreach (var (trigger, other) in overlaps.ToList())
                if (trigger && other)
                    Message(other, "OnTriggerStay2D", trigger);
                else
                    overlaps.Remove(trigger);
            foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Running())
                Send(behaviour, "Update");
            foreach (Task task in tasks.Where(t => t.frame < frames && t.due <= Time.time + 0.0001f).ToList())
            {
                tasks.Remove(task);
                if (task.owner)
                    Guard(task.action);
            }
            foreach (GameObject gameObject in doomed.ToList())
                Kill(gameObject);
            doomed.Clear();
            if (pending is int next)
            {
                pending = null;
                Open(next, true);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++)
                Frame();
        }

        // A tap, as Unity's event system gives it: OnPointerClick to the enabled handlers.
        public static void Tap(GameObject target)
        {
            foreach (IPointerClickHandler handler in target.components.OfType<IPointerClickHandler>().ToList())
                if (((Behaviour)handler).enabled)
                    Guard(() => handler.OnPointerClick(new PointerEventData()));
        }

        // The trigger now overlaps other: exit to what it overlapped, enter to other, then a stay
        // every frame.
        public static void Touch(Collider2D trigger, GameObject other)
        {
            if (overlaps.TryGetValue(trigger, out GameObject was) && was)
                Message(was, "OnTriggerExit2D", trigger);
            overlaps[trigger] = other;
            Message(other, "OnTriggerEnter2D", trigger);
        }

        public static void Broadcast(string message, params object[] args)
        {
            foreach (GameObject gameObject in objects.Where(g => g.activeInHierarchy).ToList())
                Message(gameObject, message, args);
        }

        // The object of that name, active or not.
        public static GameObject FindAny(string name) => objects.FirstOrDefault(g => g.name == name);

        static void Message(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList())
                Send(behaviour, message, args);
        }

        static List<MonoBehaviour> Running() => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken && b.enabled).ToList();

        // Awake once and OnEnable, for an active object of the scene and its active children.
        internal static void Wake(GameObject gameObject)
        {
            if (building || gameObject.prefab || !gameObject.activeInHierarchy)
                return;
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                Wake(behaviour);
            foreach (Transform child in gameObject.transform.children.ToList())
                Wake(child.gameObject);
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (building || behaviour.gameObject.prefab || !behaviour.gameObject.activeInHierarchy)
                return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled)
                Send(behaviour, "OnEnable");
        }

        internal static void Kill(GameObject gameObject)
        {
            if (gameObject.destroyed)
                return;
            foreach (Transform child in gameObject.transform.children.ToList())
                Kill(child.gameObject);
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => b.awoken))
                Send(behaviour, "OnDestroy");
            gameObject.destroyed = true;
            gameObject.transform.SetParent(null);
            objects.Remove(gameObject);
        }

        internal static void Later(MonoBehaviour owner, float delay, Action action) =>
            tasks.Add(new Task { owner = owner, frame = frames, due = Time.time + delay, action = action });

        // Calls a message by reflection, public or private, as Unity does.
        internal static void Send(Component target, string message, params object[] args)
        {
            (Type, string) key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                Guard(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : args));
        }

        // A script's exception is logged and the game goes on, as in Unity.
        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception error = e is TargetInvocationException ? e.InnerException : e;
                Debug.Log(error.GetType().Name + ": " + error.Message + "\n  " + error.StackTrace?.Split('\n')[0].Trim());
            }
        }
    }
}
