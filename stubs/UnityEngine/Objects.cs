// Stand-in for UnityEngine (not the real engine): the object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour), the registry of live objects, cloning and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }

    public class Object
    {
        private static int nextInstanceId = 1;
        private readonly int instanceId;
        private string objectName;
        private bool destroyed;

        public Object()
        {
            instanceId = nextInstanceId++;
            ObjectRegistry.Add(this);
        }

        public string name
        {
            get { return GetObjectName(); }
            set { SetObjectName(value); }
        }

        public HideFlags hideFlags { get; set; }

        internal bool IsAlive
        {
            get { return !destroyed; }
        }

        internal virtual string GetObjectName()
        {
            return objectName;
        }

        internal virtual void SetObjectName(string value)
        {
            objectName = value;
        }

        public int GetInstanceID()
        {
            return instanceId;
        }

        public static implicit operator bool(Object value)
        {
            return !ReferenceEquals(value, null) && value.IsAlive;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || !a.IsAlive;
            bool bNull = ReferenceEquals(b, null) || !b.IsAlive;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>Same object, or (for null) this object is destroyed. Matches the hash code below.</summary>
        public override bool Equals(object other)
        {
            if (other == null)
            {
                return !IsAlive;
            }
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return (name ?? string.Empty) + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once here, whereas Unity's Destroy waits until after the
            // current Update loop, so the object still tests as alive until then.
            DestroyImmediate(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (ReferenceEquals(obj, null) || !obj.IsAlive)
            {
                return;
            }
            obj.OnDestroyRequested();
        }

        /// <summary>Destroys this object; GameObject and Component extend this.</summary>
        internal virtual void OnDestroyRequested()
        {
            MarkDestroyed();
        }

        internal void MarkDestroyed()
        {
            if (destroyed)
            {
                return;
            }
            destroyed = true;
            ObjectRegistry.Remove(this);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject;
            Component component = target as Component;
            if (component != null)
            {
                gameObject = component.gameObject;
            }
            if (gameObject == null)
            {
                return;
            }
            // A child is redirected to its root, and that root moves to the persistent scene with
            // all its children; Unity instead warns and accepts only root GameObjects or
            // components on them.
            GameObject root = gameObject.transform.root.gameObject;
            root.SceneHandle = SceneManager.DontDestroyOnLoadHandle;
        }

        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject gameObject = original as GameObject;
            Component component = original as Component;
            if (component != null)
            {
                gameObject = component.gameObject;
            }
            if (gameObject == null)
            {
                // Unity can also clone objects that are neither GameObjects nor Components, such
                // as ScriptableObjects; this stub throws for them.
                throw new NotSupportedException("The stand-in engine clones GameObjects and Components only.");
            }
            Dictionary<Object, Object> map = ObjectCloner.CloneHierarchy(gameObject);
            return map[original];
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

    }

    /// <summary>Every live object in creation order.</summary>
    internal static class ObjectRegistry
    {
        private static readonly SortedDictionary<int, Object> live = new SortedDictionary<int, Object>();

        internal static void Add(Object obj)
        {
            live[obj.GetInstanceID()] = obj;
        }

        internal static void Remove(Object obj)
        {
            live.Remove(obj.GetInstanceID());
        }

        internal static List<T> OfType<T>() where T : class
        {
            List<T> result = new List<T>();
            foreach (Object obj in live.Values)
            {
                T item = obj as T;
                if (item != null)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        internal static void DestroyAll()
        {
            foreach (Object obj in new List<Object>(live.Values))
            {
                if (obj is GameObject && obj.IsAlive)
                {
                    Object.DestroyImmediate(obj);
                }
            }
            foreach (Object obj in new List<Object>(live.Values))
            {
                obj.MarkDestroyed();
            }
            live.Clear();
        }
    }

    public static class Resources
    {
        /// <summary>Every live object of the type, including components on inactive objects and assets.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return ObjectRegistry.OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private Transform ownTransform;
        private bool isActive = true;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            SceneHandle = SceneManager.ActiveHandle;
            ownTransform = (Transform)AttachComponent(typeof(Transform));
        }

        internal int SceneHandle { get; set; }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public string tag { get; set; }

        public int layer { get; set; }

        public bool activeSelf
        {
            get { return isActive; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; t != null; t = t.parent)
                {
                    if (!t.gameObject.isActive)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public Scene scene
        {
            get { return new Scene(transform.root.gameObject.SceneHandle); }
        }

        internal List<Component> ComponentList
        {
            get { return components; }
        }

        public void SetActive(bool value)
        {
            if (isActive == value)
            {
                return;
            }
            isActive = value;
            if (value && activeInHierarchy)
            {
                EngineLoop.AwakeHierarchy(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                throw new ArgumentException("Cannot add component of type " + componentType);
            }
            if (componentType == typeof(Transform))
            {
                return ownTransform;
            }
            if (componentType == typeof(TextMesh) && GetComponent(typeof(MeshRenderer)) == null)
            {
                AddComponent(typeof(MeshRenderer));
            }
            if (componentType == typeof(ParticleSystem) && GetComponent(typeof(ParticleSystemRenderer)) == null)
            {
                AddComponent(typeof(ParticleSystemRenderer));
            }
            Component component = AttachComponent(componentType);
            if (activeInHierarchy)
            {
                EngineLoop.CallAwake(component);
            }
            return component;
        }

        private Component AttachComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.Owner = this;
            components.Add(component);
        }

        internal void Detach(Component component)
        {
            components.Remove(component);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (component.IsAlive && type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component component in components)
            {
                if (component.IsAlive && component is T)
                {
                    result.Add((T)(object)component);
                }
            }
            return result.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> result = new List<Component>();
            foreach (Component component in components)
            {
                if (component.IsAlive && type.IsInstanceOfType(component))
                {
                    result.Add(component);
                }
            }
            return result.ToArray();
        }

        /// <summary>This object first, then its children depth-first.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            CollectInChildren(this, includeInactive, result);
            return result.ToArray();
        }

        private static void CollectInChildren<T>(GameObject gameObject, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !gameObject.activeInHierarchy)
            {
                return;
            }
            result.AddRange(gameObject.GetComponents<T>());
            Transform transform = gameObject.transform;
            for (int index = 0; index < transform.childCount; index++)
            {
                CollectInChildren(transform.GetChild(index).gameObject, includeInactive, result);
            }
        }

        internal override void OnDestroyRequested()
        {
            Transform own = ownTransform;
            for (int index = own.childCount - 1; index >= 0; index--)
            {
                DestroyImmediate(own.GetChild(index).gameObject);
            }
            foreach (Component component in new List<Component>(components))
            {
                if (!ReferenceEquals(component, own))
                {
                    component.MarkDestroyed();
                }
            }
            own.DetachFromParent();
            own.MarkDestroyed();
            components.Clear();
            MarkDestroyed();
        }
    }

    public class Component : Object
    {
        internal GameObject Owner { get; set; }

        /// <summary>Engine bookkeeping; not copied when cloning.</summary>
        internal bool Awakened { get; set; }

        internal bool Started { get; set; }

        public GameObject gameObject
        {
            get { return Owner; }
        }

        public Transform transform
        {
            get { return Owner != null ? Owner.transform : null; }
        }

        internal override string GetObjectName()
        {
            return Owner != null ? Owner.name : base.GetObjectName();
        }

        internal override void SetObjectName(string value)
        {
            if (Owner != null)
            {
                Owner.name = value;
            }
            else
            {
                base.SetObjectName(value);
            }
        }

        public T GetComponent<T>()
        {
            return Owner.GetComponent<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return Owner.GetComponents(type);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Owner.GetComponentsInChildren<T>(includeInactive);
        }

        internal override void OnDestroyRequested()
        {
            if (this is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
                return;
            }
            if (Owner != null)
            {
                Owner.Detach(this);
            }
            MarkDestroyed();
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            // This is a plain flag: Unity also calls OnEnable or OnDisable on the script when the
            // value changes, and this setter does neither.
            set { isEnabled = value; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>Builds a copy of a GameObject hierarchy with remapped references.</summary>
    internal static class ObjectCloner
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Dictionary<Object, Object> CloneHierarchy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(new ReferenceComparer());
            List<KeyValuePair<Component, Component>> copies = new List<KeyValuePair<Component, Component>>();
            Transform source = original.transform;
            GameObject clone = CopyObject(original, null, map, copies);
            clone.name = original.name + "(Clone)";
            clone.transform.localPosition = source.position;
            clone.transform.localRotation = source.rotation;
            clone.transform.localScale = source.localScale;
            foreach (KeyValuePair<Component, Component> pair in copies)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            if (clone.activeInHierarchy)
            {
                EngineLoop.AwakeHierarchy(clone);
            }
            return map;
        }

        private static GameObject CopyObject(GameObject original, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> copies)
        {
            GameObject clone = new GameObject(original.name);
            clone.tag = original.tag;
            clone.layer = original.layer;
            clone.hideFlags = original.hideFlags;
            if (!original.activeSelf)
            {
                clone.SetActive(false);
            }
            map[original] = clone;
            map[original.transform] = clone.transform;
            if (parent != null)
            {
                clone.transform.SetParent(parent, false);
                clone.transform.localPosition = original.transform.localPosition;
                clone.transform.localRotation = original.transform.localRotation;
                clone.transform.localScale = original.transform.localScale;
            }
            foreach (Component component in original.ComponentList)
            {
                if (component is Transform || !component.IsAlive)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.Attach(copy);
                map[component] = copy;
                copies.Add(new KeyValuePair<Component, Component>(component, copy));
            }
            Transform transform = original.transform;
            for (int index = 0; index < transform.childCount; index++)
            {
                CopyObject(transform.GetChild(index).gameObject, clone.transform, map, copies);
            }
            return clone;
        }

        private static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != null && type != typeof(Component); type = type.BaseType)
            {
                // Every instance field from the concrete type down to Component is copied,
                // including private and unserialized ones, with Object references remapped and
                // other references shared; Unity copies only serialized fields and deep-copies
                // serializable plain classes.
                foreach (FieldInfo field in type.GetFields(InstanceFields))
                {
                    field.SetValue(target, Remap(field.GetValue(source), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value == null)
            {
                return null;
            }
            Object obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1 && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                {
                    for (int index = 0; index < copy.Length; index++)
                    {
                        copy.SetValue(Remap(copy.GetValue(index), map), index);
                    }
                }
                return copy;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(Remap(item, map));
                }
                return list;
            }
            return value;
        }

        private sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            public bool Equals(Object a, Object b)
            {
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(Object obj)
            {
                return obj.GetInstanceID();
            }
        }
    }
}
