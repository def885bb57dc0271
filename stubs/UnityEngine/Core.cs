// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, coroutines): not Unity, a plain replacement with only what src/ calls, so that the
// game's scripts run outside the engine with Unity's lifecycle, messages, cloning and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>What the running "player" holds: the current scene's objects and what waits to be destroyed.</summary>
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pending = new List<Object>();
        internal static string scene = "";
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        private static bool Dead(Object o) => o is null || o.destroyed;

        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other) || other is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Clone(original, null);
            // Wake sends only Awake, and SetActive sends nothing on deactivation; Unity also sends
            // OnEnable and OnDisable, which this stub never calls.
            copy.Wake();
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = Clone(original, parent);
            // Sets the local rotation, whereas Unity's Instantiate takes the rotation in world
            // space.
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            copy.Wake();
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj) World.pending.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) c.DestroyComponent(true);
            else obj.destroyed = true;
        }

        /// <summary>Copies the object with its children and components; serialized fields that point
        /// inside the copied tree are pointed at the copies, as Unity does.</summary>
        private static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, parent, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component source) CopyFields(source, pair.Value, map);
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { active = source.active };
            copy.transform.Link(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic ? !f.IsDefined(typeof(NonSerializedAttribute)) : f.IsDefined(typeof(SerializeField)))
                        f.SetValue(target, CopyValue(f.GetValue(source), map));
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out object copy) ? copy : o;
                case Events.UnityEventBase e:
                    return Activator.CreateInstance(e.GetType());
                case Array array:
                    var newArray = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), map), i);
                    return newArray;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(CopyValue(item, map));
                    return newList;
                default:
                    return value;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal readonly bool asset;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        /// <summary>An asset (a loaded prefab) is in no scene: it gets no messages and no scene load destroys it.</summary>
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to any
            // object that is not a UI element.
            Attach(new RectTransform());
            if (!asset) World.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !asset && (transform.parentField is null || transform.parentField.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Wake();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            Component c = Attach((Component)Activator.CreateInstance(componentType, true));
            if (c is MonoBehaviour script && activeInHierarchy) script.WakeUp();
            return c;
        }

        /// <summary>Calls the named method on every script of this object (Unity's SendMessage).</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no script defines is silently skipped; Unity's SendMessage logs an error
            // by default, because it requires a receiver.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                script.Message(methodName, value);
        }

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            return c;
        }

        /// <summary>Awakes the scripts of this object and its children that are active and not yet awake.</summary>
        internal void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                script.WakeUp();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Wake();
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyTree();
            foreach (Component c in components.ToArray())
                c.DestroyComponent(false);
            destroyed = true;
            transform.Link(null);
            World.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();

        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();

        internal void DestroyComponent(bool detach)
        {
            if (this is MonoBehaviour script && script.awoken) script.Message("OnDestroy");
            destroyed = true;
            if (detach) owner.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal bool awoken;
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        internal void WakeUp()
        {
            if (awoken || destroyed) return;
            awoken = true;
            Message("Awake");
        }

        /// <summary>Calls a message by name, looked up on the most derived class first, private or not.</summary>
        internal void Message(string methodName, object value = null)
        {
            MethodInfo method = FindMessage(GetType(), methodName);
            if (method == null) return;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static MethodInfo FindMessage(Type type, string methodName)
        {
            if (messages.TryGetValue((type, methodName), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            return messages[(type, methodName)] = found;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running routine: it goes on in a later frame, once the time it waits for has passed.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        private readonly IEnumerator routine;
        internal bool done;
        private int resumeFrame;
        private float resumeTime;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        internal bool Ready => !done && Time.frameCount >= resumeFrame && Time.time >= resumeTime;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            resumeFrame = Time.frameCount + 1;
            // Any value other than WaitForSeconds waits exactly one frame. A yielded Coroutine
            // does not make this one wait for it to finish, unlike in Unity.
            resumeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public sealed class ExecuteInEditMode : Attribute { }
}
