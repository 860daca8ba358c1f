// Stand-in for UnityEngine (Unity's engine, not rebuilt): the lifecycle and the single-threaded player loop.
// Engine.Frame/Run are the stand-in's own entry: the example and the tests call them to run frames. Time moves
// by a fixed step per frame, never by the wall clock, so runs repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> GameObjects = new();
        private static readonly List<MonoBehaviour> Behaviours = new();
        private static readonly List<(Object target, float time)> PendingDestroy = new();
        private static readonly List<Func<bool>> UpdateActions = new();
        private static readonly List<Func<bool>> LateActions = new();
        private static readonly Dictionary<(Type, string), MethodInfo> Methods = new();

        public static float FrameStep = 1f / 60f;

        public static Action<string> Log = Console.WriteLine;

        public static void Frame()
        {
            Time.Advance(FrameStep);
            foreach (var behaviour in Live())
                if (!behaviour.Started && behaviour.isActiveAndEnabled)
                {
                    behaviour.Started = true;
                    Invoke(behaviour, "Start");
                }
            // FixedUpdate runs exactly once per frame, before Update. Unity runs it as many times
            // as fixed time steps fit into the elapsed time, which can be zero times or several.
            foreach (var behaviour in Live()) if (behaviour.Started && behaviour.isActiveAndEnabled) Invoke(behaviour, "FixedUpdate");
            foreach (var behaviour in Live()) if (behaviour.Started && behaviour.isActiveAndEnabled) Invoke(behaviour, "Update");
            RunActions(UpdateActions);
            foreach (var behaviour in Live()) if (behaviour.Started && behaviour.isActiveAndEnabled) Invoke(behaviour, "LateUpdate");
            RunActions(LateActions);
            foreach (var (target, time) in PendingDestroy.ToArray())
                if (time <= Time.time)
                {
                    PendingDestroy.Remove((target, time));
                    DestroyNow(target);
                }
        }

        public static void Run(int frames)
        {
            for (var i = 0; i < frames; i++) Frame();
        }

        public static bool RunUntil(Func<bool> condition, int maxFrames = 10000)
        {
            for (var i = 0; i < maxFrames && !condition(); i++) Frame();
            return condition();
        }

        public static void Reset()
        {
            foreach (var go in GameObjects.ToArray()) if (go && go.transform.parent == null) DestroyNow(go);
            GameObjects.Clear();
            Behaviours.Clear();
            PendingDestroy.Clear();
            UpdateActions.Clear();
            LateActions.Clear();
            Time.Reset();
            SceneManagement.SceneManager.Reset();
            Resources.Reset();
        }

        public static T Wire<T>(T target, params (string field, object value)[] fields)
        {
            object boxed = target;
            foreach (var (name, value) in fields)
            {
                var field = FindField(boxed.GetType(), name);
                field.SetValue(boxed, Convert(value, field.FieldType));
            }
            (boxed as ISerializationCallbackReceiver)?.OnAfterDeserialize();
            return (T)boxed;
        }

        private static object Convert(object value, Type type)
        {
            switch (value)
            {
                case (string, object)[] fields when !type.IsInstanceOfType(value):
                    return Wire(Activator.CreateInstance(type, true), fields);
                case object[] items when !type.IsInstanceOfType(value):
                    var elementType = type.IsArray ? type.GetElementType()! : type.GetGenericArguments()[0];
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
                    foreach (var item in items) list.Add(Convert(item, elementType));
                    if (!type.IsArray) return list;
                    var array = Array.CreateInstance(elementType, list.Count);
                    list.CopyTo(array, 0);
                    return array;
                default:
                    return value;
            }
        }

        public static void AddAction(Func<bool> keepRunning, bool late = false) => (late ? LateActions : UpdateActions).Add(keepRunning);

        private static void RunActions(List<Func<bool>> actions)
        {
            foreach (var action in actions.ToArray())
            {
                bool keep;
                try { keep = action(); }
                catch (Exception e) { Debug.LogException(e); keep = false; }
                if (!keep) actions.Remove(action);
            }
        }

        private static FieldInfo FindField(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return field;
            }
            throw new MissingFieldException(type.Name, name);
        }

        private static MonoBehaviour[] Live() => Behaviours.Where(b => b).ToArray();

        internal static void Register(GameObject go) => GameObjects.Add(go);

        internal static IEnumerable<Object> FindAll(Type type, bool includeInactive) =>
            GameObjects.Where(go => go && (includeInactive || go.activeInHierarchy))
                .SelectMany(go => type == typeof(GameObject) ? new Object[] { go } : go.Components.Where(c => c && type.IsInstanceOfType(c)).Cast<Object>())
                .ToArray();

        internal static object Invoke(object target, string method)
        {
            var key = (target.GetType(), method);
            if (!Methods.TryGetValue(key, out var info))
            {
                for (var t = target.GetType(); info == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                    info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                Methods[key] = info;
            }
            if (info == null) return null;
            try { return info.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // A component came to an active object, or its object became active.
        internal static void Activate(Component component)
        {
            if (component is not MonoBehaviour behaviour) return;
            if (!behaviour.Awoken)
            {
                behaviour.Awoken = true;
                Behaviours.Add(behaviour);
                Invoke(behaviour, "Awake");
            }
            if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && !behaviour.IsDestroyed) Invoke(behaviour, "OnEnable");
        }

        internal static void EnabledChanged(Behaviour behaviour, bool enabled)
        {
            if (behaviour is MonoBehaviour mono && !mono.Awoken) return;
            // This runs OnEnable or OnDisable even while the object is inactive in the hierarchy,
            // as long as the behaviour has been awoken. Unity calls neither until the object is
            // active.
            Invoke(behaviour, enabled ? "OnEnable" : "OnDisable");
        }

        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            foreach (var component in go.Components.ToArray())
            {
                if (!component || component is not MonoBehaviour behaviour) continue;
                if (active) Activate(behaviour);
                else if (behaviour.Awoken && behaviour.enabled)
                    Invoke(behaviour, "OnDisable");
            }
            foreach (var child in go.transform.Children.ToArray())
                if (child.gameObject.activeSelf) HierarchyActiveChanged(child.gameObject, active);
        }

        internal static void DestroyLater(Object target, float delay) => PendingDestroy.Add((target, Time.time + delay));

        internal static void DestroyNow(Object target)
        {
            if (!target) return;
            switch (target)
            {
                case GameObject go:
                    foreach (var child in go.transform.Children.ToArray()) DestroyNow(child.gameObject);
                    foreach (var component in go.Components.ToArray()) DestroyComponent(component, go.activeInHierarchy);
                    go.transform.parent?.Children.Remove(go.transform);
                    go.IsDestroyed = true;
                    GameObjects.Remove(go);
                    break;
                case Transform transform:
                    DestroyNow(transform.gameObject);
                    break;
                case Component component:
                    DestroyComponent(component, component.gameObject.activeInHierarchy);
                    component.gameObject.Components.Remove(component);
                    break;
                default:
                    Invoke(target, "OnDisable");
                    Invoke(target, "OnDestroy");
                    target.IsDestroyed = true;
                    break;
            }
        }

        private static void DestroyComponent(Component component, bool active)
        {
            if (component is MonoBehaviour behaviour && behaviour.Awoken)
            {
                if (active && behaviour.enabled) Invoke(behaviour, "OnDisable");
                Invoke(behaviour, "OnDestroy");
                Behaviours.Remove(behaviour);
            }
            component.IsDestroyed = true;
        }

        // Instantiate: copies the serialized state of an object (a whole hierarchy for a GameObject) and points the
        // references inside the copied hierarchy at the copies, as Unity does.
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var root = original as GameObject ?? (original as Component)?.gameObject;
            if (root == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                copy.name = original.name + "(Clone)";
                CopySerialized(original, copy, new Dictionary<object, object>());
                Invoke(copy, "Awake");
                Invoke(copy, "OnEnable");
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var rootCopy = CopyHierarchy(root, map);
            rootCopy.name = root.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component source && source is not Transform) CopySerialized(source, pair.Value, map);
            var rootTransform = rootCopy.transform;
            rootTransform.localPosition = root.transform.localPosition;
            rootTransform.localRotation = root.transform.localRotation;
            rootTransform.localScale = root.transform.localScale;
            if (parent != null) rootTransform.SetParent(parent, worldPositionStays);
            if (root.activeSelf)
            {
                rootCopy.SetActiveSilently(true);
                if (rootCopy.activeInHierarchy) HierarchyActiveChanged(rootCopy, true);
            }
            return (Object)map[original];
        }

        private static GameObject CopyHierarchy(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
            {
                layer = source.layer, tag = source.tag
            };
            copy.SetActiveSilently(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (source.transform is RectTransform rect) ((RectTransform)copy.transform).CopyLayout(rect);
            foreach (var component in source.Components)
            {
                if (component is Transform || !component) continue;
                var componentCopy = (Component)Activator.CreateInstance(component.GetType(), true);
                if (component is Behaviour behaviour) ((Behaviour)componentCopy).enabled = behaviour.enabled;
                copy.Attach(componentCopy);
                map[component] = componentCopy;
            }
            foreach (var child in source.transform.Children)
            {
                var childCopy = CopyHierarchy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localRotation = child.localRotation;
                childCopy.transform.localScale = child.localScale;
                childCopy.SetActiveSilently(child.gameObject.activeSelf);
            }
            return copy;
        }


        internal static bool IsSerialized(FieldInfo field) =>
            !field.IsStatic && !field.IsInitOnly && !field.IsNotSerialized &&
            (field.IsPublic || field.IsDefined(typeof(SerializeField)) || field.IsDefined(typeof(SerializeReference)));

        // The serialized fields of an object's own classes (MonoBehaviour's and Object's are the engine's).
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(field)) yield return field;
        }

        private static void CopySerialized(object source, object target, Dictionary<object, object> map)
        {
            foreach (var field in SerializedFields(source.GetType()))
                field.SetValue(target, CopyValue(field.GetValue(source), map));
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object obj: return map.TryGetValue(obj, out var mapped) ? mapped : obj;
                // A delegate goes to the copy as the same instance. Unity does not serialize
                // delegates, so its clone does not take them over.
                case string or Delegate: return value;
                case Array array:
                    var arrayCopy = Array.CreateInstance(array.GetType().GetElementType()!, array.Length);
                    for (var i = 0; i < array.Length; i++) arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) listCopy.Add(CopyValue(item, map));
                    return listCopy;
            }
            var type = value.GetType();
            // An instance of a class without [Serializable] is shared by the original and the
            // copy. Unity does not serialize such fields, so its clone does not share them.
            if (type.IsPrimitive || type.IsEnum || !type.IsSerializable) return value;
            var copy = Activator.CreateInstance(type, true);
            foreach (var field in SerializedFields(type))
                field.SetValue(copy, CopyValue(field.GetValue(value), map));
            return copy;
        }
    }
}
