// Stand-in for the Unity engine (UnityEngine): objects, components and GameObjects, with Instantiate,
// Destroy, FindObjectOfType and a frame loop (Frame.Run) that the host calls instead of the engine's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public string name
        {
            get => this is Component c ? c.gameObject.name : objectName;
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        [NonSerialized] internal bool destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (!(original is GameObject) && !(original is Component))
            {
                var instance = RuntimeHelpers.GetUninitializedObject(original.GetType());
                CopyFields(original, instance, map);
                return (T)instance;
            }
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            CopyTree(source, parent, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, pair.Value, map);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Instantiate(original, position, rotation, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var copy = Instantiate(original, parent);
            var transform = copy is GameObject g ? g.transform : ((Component)(Object)copy).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        static void CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                // Copies get fresh components with no Awake call, whereas Unity calls Awake on a
                // clone's behaviours when the clone is active.
                var added = (Component)Activator.CreateInstance(component.GetType(), true);
                added.gameObject = copy;
                copy.components.Add(added);
                map[component] = added;
            }
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
        }

        static void CopyFields(object source, object copy, Dictionary<object, object> map)
        {
            // Every instance field not marked NonSerialized is copied, private and unserializable
            // ones included; Unity copies only the fields it serializes and leaves the rest at
            // their initial values.
            for (var type = source.GetType(); type != null && type != typeof(object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                        field.SetValue(copy, CopyValue(field.GetValue(source), map));
        }

        // A reference into the copied tree points at its copy; other objects (prefabs, materials) stay shared;
        // plain data (arrays, lists, serializable classes) is copied, as Unity serializes it.
        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value is Delegate || value.GetType().IsValueType)
                return value;
            if (map.TryGetValue(value, out var mapped))
                return mapped;
            if (value is Object)
                return value;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (var i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            var instance = RuntimeHelpers.GetUninitializedObject(value.GetType());
            map[value] = instance;
            CopyFields(value, instance, map);
            return instance;
        }

        /// <summary>
        /// The object is removed at once, children first; Unity only marks it and destroys it after
        /// the current Update loop, so code later in the same frame still finds it there.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToList())
                    Destroy(child.gameObject);
                gameObject.transform.SetParent(null);
                GameObject.all.Remove(gameObject);
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
            if (obj) obj.destroyed = true;
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;
        [NonSerialized] internal List<IEnumerator> coroutines = new List<IEnumerator>();

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Call(methodName);
            if (routine.MoveNext())
                coroutines.Add(routine);
            return new Coroutine();
        }

        internal object Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
    }

    public class Coroutine
    {
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf = true;
        /// <summary>
        /// Only the flag changes; Unity's SetActive also calls Awake on first activation and
        /// OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            all.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
                behaviour.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>
        /// Components on inactive objects are included, while Unity's default
        /// GetComponentsInChildren skips them.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
    }

    public class Transform : Component
    {
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Positions are plain fields with no link to the parent; in Unity, position is in world
        /// space and follows the parent's movement.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent { get; private set; }
        public Transform root => parent == null ? this : parent.root;

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    // The host's part: one call runs one frame, Start, then Update, then each coroutine to its next wait.
    // It returns how many coroutines are still running.
    public static class Frame
    {
        public static int Run()
        {
            var behaviours = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(b => b))
                behaviour.Call("Update");
            foreach (var behaviour in behaviours.Where(b => b))
                behaviour.coroutines.RemoveAll(c => !(c.Current is CustomYieldInstruction y && y.keepWaiting) && !c.MoveNext());
            return behaviours.Where(b => b).Sum(b => b.coroutines.Count);
        }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
        public override bool keepWaiting => !predicate();
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly DateTime until;
        public WaitForSecondsRealtime(float time) => until = DateTime.UtcNow.AddSeconds(time);
        public override bool keepWaiting => DateTime.UtcNow < until;
    }
}
