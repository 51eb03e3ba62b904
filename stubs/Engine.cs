// Stand-in for the Unity player loop: scene building and loading, Awake/Start order, the frame loop
// in simulated time, coroutines, deferred destruction and Instantiate's copy. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal double resumeAt;
        internal bool atEndOfFrame;
        internal bool done;
    }

    /// <summary>
    /// The engine's state and the host's handles on it: scenes by name, prefabs, time and the mouse.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Each Step advances the clock by exactly this much, so Time counts frames; Unity's frame
        /// time follows real time and varies.
        /// </summary>
        public const float FrameTime = 0.02f;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        private static int building;
        private static string pendingScene;
        private static long frame;

        /// <summary>
        /// Scene builders by name: the stand-ins for the engine's scene files.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>
        /// Raised when a scene is loaded, before it is built.
        /// </summary>
        public static event Action<string> SceneLoading;

        public static string ActiveScene { get; private set; }

        public static double Time
        {
            get { return frame * (double)FrameTime; }
        }

        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        /// <summary>
        /// Takes the object and its children out of the scene: never found, updated or awoken.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            objects.Remove(go);
            foreach (var child in go.transform.children)
                MakePrefab(child.gameObject);
            return go;
        }

        /// <summary>
        /// Builds a scene; Awake runs for every active object once the build is done.
        /// </summary>
        public static void Build(Action builder)
        {
            building++;
            try
            {
                builder();
            }
            finally
            {
                building--;
            }
            AwakePending();
        }

        /// <summary>
        /// Loads a scene at once: objects not kept by DontDestroyOnLoad go, the scene is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && !go.keptOnLoad)
                    DestroyNow(go);
            ActiveScene = sceneName;
            SceneLoading?.Invoke(sceneName);
            if (Scenes.TryGetValue(sceneName, out var builder))
                Build(builder);
        }

        internal static void RequestScene(string sceneName)
        {
            pendingScene = sceneName;
        }

        /// <summary>
        /// Ends the session: every object goes and the clock, mouse and preferences start anew.
        /// </summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null)
                    DestroyNow(go);
            coroutines.Clear();
            toDestroy.Clear();
            pendingScene = null;
            ActiveScene = null;
            frame = 0;
            Input.Release(0);
            Input.Release(1);
            PlayerPrefs.Reload();
        }

        /// <summary>
        /// One frame: pending Starts, FixedUpdate, Update, the host's input, coroutines due, then
        /// the frame's end (WaitForEndOfFrame, destruction, a requested scene load).
        /// </summary>
        public static void Step(Action input = null)
        {
            frame++;
            var behaviours = Behaviours();
            foreach (var behaviour in behaviours)
            {
                if (behaviour.awoken && !behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // per frame on its own fixed timestep.
            foreach (var behaviour in behaviours)
                if (behaviour.started && Runs(behaviour))
                    Send(behaviour, "FixedUpdate");
            // No LateUpdate is sent after this loop, although Unity calls LateUpdate every frame
            // after Update.
            foreach (var behaviour in behaviours)
                if (behaviour.started && Runs(behaviour))
                    Send(behaviour, "Update");
            if (input != null)
                Guard(input);
            foreach (var routine in coroutines.ToArray())
                if (!routine.done && !routine.atEndOfFrame && routine.resumeAt <= Time + 1e-6)
                    Resume(routine);
            foreach (var routine in coroutines.ToArray())
                if (!routine.done && routine.atEndOfFrame)
                    Resume(routine);
            coroutines.RemoveAll(c => c.done);
            foreach (var obj in toDestroy.ToArray())
                DestroyNow(obj);
            toDestroy.Clear();
            Input.EndFrame();
            if (pendingScene != null)
            {
                var sceneName = pendingScene;
                pendingScene = null;
                LoadScene(sceneName);
            }
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray())
                foreach (var component in go.components)
                    if (component is MonoBehaviour behaviour)
                        list.Add(behaviour);
            return list;
        }

        /// <summary>
        /// Runs an action; an exception is printed as an error and the game goes on, as in Unity.
        /// </summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        /// <summary>
        /// Sends a message to every script on the object.
        /// </summary>
        public static void Send(GameObject go, string message)
        {
            foreach (var component in go.components.ToArray())
                if (component is MonoBehaviour)
                    Send(component, message);
        }

        /// <summary>
        /// Calls a message (Awake, Start, Update, OnMouseUp, ...) by name, private or public.
        /// </summary>
        public static void Send(Component component, string message)
        {
            var type = component.GetType();
            if (!messages.TryGetValue(type, out var table))
                messages[type] = table = new Dictionary<string, MethodInfo>();
            if (!table.TryGetValue(message, out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                table[message] = method;
            }
            if (method != null)
                Guard(() => method.Invoke(component, null));
        }

        internal static void AwakePending()
        {
            if (building > 0)
                return;
            for (int i = 0; i < objects.Count; i++)
            {
                var go = objects[i];
                if (!go.activeInHierarchy)
                    continue;
                foreach (var component in go.components.ToArray())
                {
                    if (component.awoken)
                        continue;
                    component.awoken = true;
                    // Only Awake is sent: this stub never sends OnEnable, which Unity calls right
                    // after Awake on an active, enabled script.
                    if (component is MonoBehaviour)
                        Send(component, "Awake");
                }
            }
        }

        internal static Component AddComponent(GameObject go, Type type, bool awake)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                var old = go.transform;
                var transform = (Transform)Activator.CreateInstance(type);
                transform.gameObject = go;
                transform.position = old.position;
                transform.localScale = old.localScale;
                old.parent?.children.Insert(old.parent.children.IndexOf(old), transform);
                transform.SetParent(old.parent);
                old.SetParent(null);
                foreach (var child in old.children.ToArray())
                    child.SetParent(transform);
                go.components[0] = transform;
                go.transform = transform;
                return transform;
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = go;
            foreach (var field in SerializedFields(type))
                if (field.GetValue(component) == null && IsPlainSerializable(field.FieldType))
                    field.SetValue(component, Activator.CreateInstance(field.FieldType, true));
            go.components.Add(component);
            if (awake)
                AwakePending();
            return component;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner };
            coroutine.routines.Push(routine);
            owner.coroutines.Add(coroutine);
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        private static void Resume(Coroutine coroutine)
        {
            if (!coroutine.owner.gameObject.activeInHierarchy || coroutine.owner.destroyed)
            {
                coroutine.done = true;
                return;
            }
            coroutine.atEndOfFrame = false;
            while (coroutine.routines.Count > 0)
            {
                var routine = coroutine.routines.Peek();
                bool more = false, failed = true;
                Guard(() =>
                {
                    more = routine.MoveNext();
                    failed = false;
                });
                if (failed)
                    coroutine.routines.Clear();
                if (coroutine.done)
                    return;
                if (!more)
                {
                    coroutine.routines.Pop();
                    continue;
                }
                switch (routine.Current)
                {
                    case IEnumerator nested:
                        coroutine.routines.Push(nested);
                        continue;
                    case WaitForSeconds wait:
                        coroutine.resumeAt = Time + wait.seconds;
                        return;
                    // Realtime waits use the same simulated clock as scaled ones, whereas Unity
                    // counts them in unscaled real time.
                    case WaitForSecondsRealtime wait:
                        coroutine.resumeAt = Time + wait.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        coroutine.atEndOfFrame = true;
                        return;
                    // Any other yielded value, including a yielded Coroutine, WaitUntil or
                    // WaitForFixedUpdate, resumes after one frame; Unity instead waits for that
                    // coroutine to finish, for the predicate to hold, or for the next fixed step.
                    default:
                        coroutine.resumeAt = Time + FrameTime;
                        return;
                }
            }
            coroutine.done = true;
            coroutine.owner.coroutines.Remove(coroutine);
        }

        internal static void StopCoroutinesBelow(GameObject go)
        {
            foreach (var component in go.components)
                if (component is MonoBehaviour behaviour)
                    StopCoroutines(behaviour);
            foreach (var child in go.transform.children)
                StopCoroutinesBelow(child.gameObject);
        }

        private static void StopCoroutines(MonoBehaviour behaviour)
        {
            foreach (var coroutine in behaviour.coroutines)
                coroutine.done = true;
            behaviour.coroutines.Clear();
        }

        internal static void Destroy(Object obj)
        {
            if (!(obj is null))
                toDestroy.Add(obj);
        }

        /// <summary>
        /// Unity sends OnDisable and OnDestroy to the scripts it destroys; DestroyNow sends
        /// neither.
        /// </summary>
        private static void DestroyNow(Object obj)
        {
            if (obj is Component component && !(obj is Transform))
            {
                component.gameObject.components.Remove(component);
                if (component is MonoBehaviour behaviour)
                    StopCoroutines(behaviour);
                component.destroyed = true;
                return;
            }
            var go = obj as GameObject ?? ((Component)obj).gameObject;
            StopCoroutinesBelow(go);
            go.transform.SetParent(null);
            MarkDestroyed(go);
        }

        private static void MarkDestroyed(GameObject go)
        {
            objects.Remove(go);
            go.destroyed = true;
            foreach (var component in go.components)
                component.destroyed = true;
            foreach (var child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Instantiate's copy: objects and components anew, serialized fields copied, references
        /// inside the copied hierarchy pointed at the copies, serializable plain classes deep-copied.
        /// </summary>
        internal static Dictionary<Object, Object> Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            building++;
            var copy = CloneObject(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component source && !(source is Transform))
                    foreach (var field in SerializedFields(source.GetType(), true))
                        field.SetValue(pair.Value, CopyValue(field.GetValue(source), map));
            building--;
            AwakePending();
            return map;
        }

        private static GameObject CloneObject(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            map[original.transform] = copy.transform;
            foreach (var component in original.components)
                if (!(component is Transform))
                    map[component] = AddComponent(copy, component.GetType(), false);
            foreach (var child in original.transform.children)
                CloneObject(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return map.TryGetValue(obj, out var mapped) ? mapped : obj;
                case Array array:
                    var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                        copy.SetValue(CopyValue(array.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                        newList.Add(CopyValue(item, map));
                    return newList;
            }
            var type = value.GetType();
            if (!IsPlainSerializable(type))
                return value;
            var clone = Activator.CreateInstance(type, true);
            foreach (var field in SerializedFields(type))
                field.SetValue(clone, CopyValue(field.GetValue(value), map));
            return clone;
        }

        /// <summary>
        /// The fields Unity's serializer keeps, base classes included; with engineState, the engine's
        /// own components keep all their state.
        /// </summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type, bool engineState = false)
        {
            for (var t = type; t != null && t != typeof(object) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool whole = engineState && t.Assembly == typeof(Engine).Assembly;
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (whole || IsSerialized(field))
                        yield return field;
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            return !field.IsStatic && !field.IsDefined(typeof(NonSerializedAttribute)) && !field.IsInitOnly
                && (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                && !typeof(Delegate).IsAssignableFrom(field.FieldType)
                && !(field.FieldType.IsArray && field.FieldType.GetArrayRank() > 1);
        }

        private static bool IsPlainSerializable(Type type)
        {
            return type.IsClass && !type.IsAbstract && !typeof(Object).IsAssignableFrom(type)
                && type != typeof(string) && !type.IsArray && type.IsDefined(typeof(SerializableAttribute), false)
                && (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null);
        }
    }
}
