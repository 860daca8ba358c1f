// Stand-in for UnityEngine (Unity's engine, not rebuilt): the object model the game's code runs on.
// Objects, GameObjects with components, destroyed objects equal to null, Instantiate cloning a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{

    public class Object
    {
        private static int _lastId;
        private readonly int _instanceId = ++_lastId;
        internal bool IsDestroyed;

        public string name { get; set; }
        public override int GetHashCode() => _instanceId;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override string ToString() => $"{name} ({GetType().FullName})";

        public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null) && !exists.IsDestroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = !x, yNull = !y;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) Engine.DestroyLater(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.KeepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, true);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, position, rotation, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var clone = (T)Engine.Clone(original, parent, true);
            var transform = (clone as GameObject)?.transform ?? (clone as Component)?.transform;
            if (transform) transform.SetPositionAndRotation(position, rotation);
            return clone;
        }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object => FindObjectsOfType<T>(includeInactive).FirstOrDefault();
        public static Object FindObjectOfType(Type type) => Engine.FindAll(type, false).FirstOrDefault();
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object => Engine.FindAll(typeof(T), includeInactive).Cast<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new();
        internal bool KeepOnLoad;
        private bool _activeSelf = true;
        private Transform _transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(_transform);
            Engine.Register(this);
            foreach (var type in components)
                if (type != typeof(Transform) && type != typeof(RectTransform)) AddComponent(type);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Any int is accepted as a layer here, unlike Unity, which reports an error for a layer
        /// outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag that is not
        /// defined in the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public SceneManagement.Scene scene { get; internal set; } = SceneManagement.SceneManager.GetActiveScene();

        public bool CompareTag(string other) => tag == other;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) || componentType == typeof(Transform))
            {
                if (componentType == typeof(RectTransform) && _transform is not RectTransform) ReplaceTransform(new RectTransform());
                return _transform;
            }
            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            if (activeInHierarchy) Engine.Activate(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.Owner = this;
            // The name is copied once, so renaming the GameObject later leaves its components'
            // names unchanged, unlike Unity, where a component's name is always its GameObject's
            // name.
            component.name = name;
            Components.Add(component);
            foreach (var required in component.GetType().GetCustomAttributes<RequireComponent>(true))
            foreach (var type in required.Types)
                if (type != null && GetComponent(type) == null) AddComponent(type);
        }

        private void ReplaceTransform(Transform replacement)
        {
            var old = _transform;
            replacement.Owner = this;
            replacement.name = name;
            replacement.CopyFrom(old);
            Components[Components.IndexOf(old)] = replacement;
            _transform = replacement;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => Components.FirstOrDefault(c => c && type.IsInstanceOfType(c));

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>() => Components.Where(c => c is T && c).Cast<T>().ToArray();
        public Component[] GetComponents(Type type) => Components.Where(c => c && type.IsInstanceOfType(c)).ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();

        public IEnumerable<object> GetComponentsInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (var component in GetComponents(type)) yield return component;
            foreach (var child in _transform.Children.ToArray())
            foreach (var component in child.gameObject.GetComponentsInChildren(type, includeInactive))
                yield return component;
        }

        public T GetComponentInParent<T>(bool includeInactive = false) => GetComponentsInParent<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            for (var t = _transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) result.AddRange(t.gameObject.GetComponents<T>());
            return result.ToArray();
        }

        // Sets the flag without the lifecycle calls, for a copy being built (Instantiate).
        internal void SetActiveSilently(bool value) => _activeSelf = value;

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            var wasActive = activeInHierarchy;
            _activeSelf = value;
            if (wasActive != activeInHierarchy) Engine.HierarchyActiveChanged(this, !wasActive);
        }

        /// <summary>
        /// Only an exact match on the whole name is found here, unlike Unity, whose Find also takes
        /// a path of names separated by slashes and walks the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.FindAll(typeof(GameObject), false).Cast<GameObject>().FirstOrDefault(g => g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.FindAll(typeof(GameObject), false).Cast<GameObject>().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject Owner;

        public GameObject gameObject => Owner;
        public Transform transform => Owner?.transform;
        public string tag { get => Owner.tag; set => Owner.tag = value; }

        public bool CompareTag(string tag) => Owner.CompareTag(tag);
        public T GetComponent<T>() => Owner.GetComponent<T>();
        public T[] GetComponents<T>() => Owner.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => Owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Owner.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>(bool includeInactive = false) => Owner.GetComponentInParent<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (Owner != null && Owner.activeInHierarchy) Engine.EnabledChanged(this, value);
            }
        }

        public bool isActiveAndEnabled => _enabled && Owner != null && Owner.activeInHierarchy && !IsDestroyed;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Activator.CreateInstance(type, true);
            // The new instance is named after its type here, unlike Unity, which leaves the name
            // of a created ScriptableObject empty.
            instance.name = type.Name;
            Engine.Invoke(instance, "Awake");
            Engine.Invoke(instance, "OnEnable");
            return instance;
        }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
