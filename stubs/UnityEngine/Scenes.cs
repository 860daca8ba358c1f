// Stand-in for UnityEngine.SceneManagement, AsyncOperation and AssetBundle (Unity's engine, not rebuilt).
// Scenes are not written: loading one makes an empty scene and raises sceneLoaded, where the code that builds
// it (the example, or a test) adds its objects. An asset bundle file is plain text, one asset a line:
// "name<TAB>type[<TAB>component types[<TAB>part]...]" or "scene<TAB>name"; loading an asset gives a blank placeholder
// of that type, and a prefab is a GameObject holding the components it names (comma-separated). Each part "name:type"
// is a child of that name holding a component of the type (a plain rect, or object, without one), set in the prefab's serialized
// field of its name (added to it if the field is an array); a field of one of the prefab's components holds the other
// component of its type; serialized arrays left unset are empty, as Unity leaves them. A cell "member=value" after an asset's
// type, or after a part's type ("name:type:member=value"), sets that property of it to the bundle's asset of that name, or else the value as written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class AsyncOperation
    {
        private Action<AsyncOperation> _completed;
        private readonly Func<bool> _step;

        internal AsyncOperation(Func<bool> step = null)
        {
            _step = step;
            if (step != null) Engine.AddAction(Step);
        }

        public bool isDone { get; private set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone) value(this);
                else _completed += value;
            }
            remove => _completed -= value;
        }

        private bool Step()
        {
            if (!_step()) return true;
            isDone = true;
            progress = 1f;
            _completed?.Invoke(this);
            return false;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(Func<bool> step) : base(step) { }
        public AssetBundle assetBundle { get; internal set; }
    }

    public sealed class AssetBundle : Object
    {
        private static readonly List<AssetBundle> Loaded = new();
        private readonly Dictionary<string, string[]> _assets = new(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> _scenes = new();

        public static AssetBundle LoadFromFile(string path)
        {
            // As Unity, a bundle is not loaded twice: while one of its name is loaded, loading it again gives null.
            if (!File.Exists(path) || Loaded.Any(b => b.name == Path.GetFileName(path))) return null;
            var bundle = new AssetBundle { name = Path.GetFileName(path) };
            foreach (var line in File.ReadAllLines(path).Where(l => l.Trim().Length > 0))
            {
                var cells = line.Split('\t');
                if (cells[0] == "scene") bundle._scenes.Add(cells[1]);
                else bundle._assets[cells[0]] = cells;
            }
            Loaded.Add(bundle);
            return bundle;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest request = null;
            request = new AssetBundleCreateRequest(() =>
            {
                request.assetBundle = LoadFromFile(path);
                return true;
            });
            return request;
        }

        /// <summary>
        /// The argument is ignored; the bundle is only forgotten, so its file can be loaded again.
        /// In Unity, true also destroys the objects loaded from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) => Loaded.Remove(this);

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));

        /// <summary>
        /// Each call builds a new object, whereas Unity returns the same loaded object when the
        /// same asset is loaded again.
        /// </summary>
        public Object LoadAsset(string name, Type type)
        {
            if (!_assets.TryGetValue(name, out var cells)) return null;
            var assetType = FindType(cells[1]);
            Object asset;
            if (assetType == typeof(GameObject))
            {
                var prefab = new GameObject(name);
                prefab.SetActive(false);
                if (cells.Length > 2) Build(prefab, cells[2].Split(',').Select(type => prefab.AddComponent(FindType(type))).ToArray(), cells.Skip(3));
                asset = prefab;
            }
            else
            {
                asset = assetType == typeof(Texture2D) ? new Texture2D(256, 256) : (Object)Activator.CreateInstance(assetType, true);
                foreach (var cell in cells.Skip(2)) Set(asset, cell);
            }
            asset.name = name;
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        public Object[] LoadAssetWithSubAssets(string name) =>
            _assets.Keys.Where(k => k.Equals(name, StringComparison.OrdinalIgnoreCase) || k.StartsWith(name + "/", StringComparison.OrdinalIgnoreCase))
                .Select(k => LoadAsset(k, typeof(Object))).Select(o => { o.name = o.name.Split('/').Last(); return o; }).ToArray();

        private void Build(GameObject prefab, Component[] components, IEnumerable<string> parts)
        {
            foreach (var component in components)
                foreach (var field in Engine.SerializedFields(component.GetType()).Where(f => f.GetValue(component) == null))
                    field.SetValue(component, components.FirstOrDefault(other => other != component && field.FieldType.IsInstanceOfType(other)));
            foreach (var part in parts.Select(cell => cell.Split(':')))
            {
                var child = new GameObject(part[0], typeof(RectTransform));
                child.transform.SetParent(prefab.transform, false);
                object value = part.Length > 1 ? child.AddComponent(FindType(part[1])) : child.transform;
                foreach (var cell in part.Skip(2)) Set(value, cell);
                foreach (var field in components.SelectMany(c => Engine.SerializedFields(c.GetType()).Where(f => f.Name == part[0]).Select(f => (c, f))))
                {
                    if (!field.f.FieldType.IsArray)
                    {
                        field.f.SetValue(field.c, field.f.FieldType == typeof(GameObject) ? child : value);
                        continue;
                    }
                    var old = (Array)field.f.GetValue(field.c);
                    var array = Array.CreateInstance(field.f.FieldType.GetElementType()!, (old?.Length ?? 0) + 1);
                    old?.CopyTo(array, 0);
                    array.SetValue(value, array.Length - 1);
                    field.f.SetValue(field.c, array);
                }
            }
            foreach (var component in prefab.GetComponentsInChildren<MonoBehaviour>(true))
                foreach (var field in Engine.SerializedFields(component.GetType()).Where(f => f.FieldType.IsArray && f.GetValue(component) == null))
                    field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType()!, 0));
        }

        private void Set(object target, string cell)
        {
            var member = cell.Split('=');
            var property = target.GetType().GetProperty(member[0])!;
            property.SetValue(target, _assets.ContainsKey(member[1]) ? LoadAsset(member[1]) : Convert.ChangeType(member[1], property.PropertyType, CultureInfo.InvariantCulture));
        }

        private static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
            ?? throw new TypeLoadException($"No type {name} for an asset bundle entry");
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene : IEquatable<Scene>
    {
        internal int Handle;

        public string name { get; internal set; }
        public bool isLoaded => Handle != 0 && SceneManager.Scenes.Contains(this);

        public GameObject[] GetRootGameObjects()
        {
            var handle = Handle;
            return Object.FindObjectsOfType<Transform>(true).Where(t => t.parent == null && t.gameObject.scene.Handle == handle).Select(t => t.gameObject).ToArray();
        }

        public bool Equals(Scene other) => Handle == other.Handle;
        public override bool Equals(object obj) => obj is Scene other && Equals(other);
        public override int GetHashCode() => Handle;
    }

    public static class SceneManager
    {
        internal static readonly List<Scene> Scenes = new();
        internal static float LevelLoadTime;
        private static int _lastHandle;
        private static Scene _active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static Scene GetSceneByName(string name) => Scenes.FirstOrDefault(s => s.name == name);

        public static Scene GetActiveScene()
        {
            if (_active.Handle == 0) _active = Add("Main");
            return _active;
        }

        /// <summary>
        /// Any name loads an empty scene here, while Unity gives null for a scene that is neither
        /// in the build nor in a loaded bundle.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            AsyncOperation operation = null;
            operation = new AsyncOperation(() =>
            {
                operation.progress = 0.9f;
                if (!operation.allowSceneActivation) return false;
                Load(sceneName, mode);
                return true;
            });
            return operation;
        }

        private static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var scene in Scenes.ToArray())
                {
                    foreach (var root in scene.GetRootGameObjects())
                        if (root.KeepOnLoad) root.scene = default;
                        else Engine.DestroyNow(root);
                    Unload(scene);
                }
            var loaded = Add(sceneName);
            if (mode == LoadSceneMode.Single)
            {
                _active = loaded;
                LevelLoadTime = Time.time;
            }
            sceneLoaded?.Invoke(loaded, mode);
        }

        private static Scene Add(string sceneName)
        {
            var scene = new Scene { Handle = ++_lastHandle, name = sceneName };
            Scenes.Add(scene);
            return scene;
        }

        private static void Unload(Scene scene)
        {
            if (!Scenes.Remove(scene)) return;
            sceneUnloaded?.Invoke(scene);
        }

        internal static void Reset()
        {
            Scenes.Clear();
            _active = default;
            LevelLoadTime = 0f;
        }
    }
}
