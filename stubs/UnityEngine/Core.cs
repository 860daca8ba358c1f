// Stand-in for UnityEngine (Unity's engine, not rebuilt): Debug, Random, Resources, Application, the
// serialization and inspector attributes, and asset placeholders. Art (sprites, textures, clips, materials,
// meshes) is a blank placeholder that keeps its values; nothing is drawn.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{

    public static class Debug
    {
        public static void Log(object message) => Engine.Log($"{message}");
        public static void LogWarning(object message) => Engine.Log($"Warning: {message}");
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => Engine.Log($"Error: {message}");
        public static void LogException(Exception exception) => Engine.Log($"Exception: {exception}");

        public static void Assert(bool condition, string message = "Assertion failed")
        {
            if (!condition) LogError(message);
        }
    }

    public static class Random
    {
        private static System.Random _random = new();

        public static void InitState(int seed) => _random = new System.Random(seed);
        public static float value => (float)_random.NextDouble();
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : _random.Next(minInclusive, maxExclusive);
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive itself is never returned; Unity's float Range
        /// can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
        public static Vector3 insideUnitSphere => onUnitSphere * Mathf.Pow(value, 1f / 3f);
        /// <summary>
        /// Normalizes a point taken evenly from a cube, so directions toward the cube's corners
        /// come up more often than in Unity's evenly spread directions. A point within 1E-05 of the
        /// origin comes out as the zero vector.
        /// </summary>
        public static Vector3 onUnitSphere => new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)).normalized;
    }

    public static class Resources
    {
        private static readonly System.Collections.Generic.Dictionary<string, Object[]> Loaded = new();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            var asset = Assets(path)?[0];
            return asset != null && type.IsInstanceOfType(asset) ? asset : null;
        }

        internal static void Reset() => Loaded.Clear();

        // The objects of the file at the path: the main one first, then its sub-assets. Null if there is none.
        private static Object[] Assets(string path)
        {
            path = path.Replace('\\', '/');
            if (Loaded.TryGetValue(path, out var assets)) return assets;
            var file = Folders().Select(dir => Path.GetDirectoryName(Path.Combine(dir, path))!).Where(Directory.Exists)
                .SelectMany(dir => Directory.EnumerateFiles(dir, Path.GetFileName(path) + ".*"))
                .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            if (file == null) return null;
            // Any file that is not .asset becomes a TextAsset of its bytes, images and sounds
            // included. Unity imports such files as textures, audio clips and other asset types.
            if (Path.GetExtension(file) != ".asset")
            {
                var bytes = File.ReadAllBytes(file);
                return Loaded[path] = new Object[] { new TextAsset(new StreamReader(new MemoryStream(bytes)).ReadToEnd()) { name = Path.GetFileName(path), Bytes = bytes } };
            }
            assets = AssetFile.Read(file, created => Loaded[path] = created);
            if (assets == null) Loaded.Remove(path);
            return assets;
        }

        private static string[] _folders;

        // The Resources folders beside the program, found once: the program's files do not change while it runs.
        private static string[] Folders() =>
            _folders ??= Directory.EnumerateDirectories(AppContext.BaseDirectory, "Resources", SearchOption.AllDirectories).ToArray();
    }

    public class TextAsset : Object
    {
        internal byte[] Bytes;
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20, PSP2 = 24, PS4 = 25, XboxOne = 27, tvOS = 31, Switch = 32, GameCoreXboxSeries = 36, GameCoreXboxOne = 37, PS5 = 44 }
    public enum SystemLanguage { English = 10, Russian = 30, Unknown = 42 }

    public static class Application
    {
        public static bool isPlaying => true;
        /// <summary>
        /// This is always WindowsPlayer, whatever system runs the program; Unity reports the
        /// platform it is running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static string version { get; set; } = "1.0.0";
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static event Action quitting;
        /// <summary>
        /// This only raises quitting, and frames can still be run afterwards. Unity's Quit ends the
        /// player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeReference : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteAlways : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public abstract class PropertyAttribute : Attribute
    {
    }

    public sealed class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) => this.header = header;
    }

    public sealed class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) => this.tooltip = tooltip;
    }

    public sealed class SpaceAttribute : PropertyAttribute
    {
        public readonly float height;
        public SpaceAttribute(float height = 8f) => this.height = height;
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    public sealed class MinAttribute : PropertyAttribute
    {
        public readonly float min;
        public MinAttribute(float min) => this.min = min;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type[] Types;
        public RequireComponent(Type type) => Types = new[] { type };
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName, int order = 0) { }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new() { texture = texture, rect = rect, pivot = pivot, name = texture?.name };
    }

    public class Material : Object
    {
        public Material(Shader shader) => this.shader = shader;

        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Uses the string hash, which .NET can vary from one run to the next and which two names
        /// can share. Unity gives each distinct name its own ID.
        /// </summary>
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = Array.Empty<Vector3>();
    }

    public class RuntimeAnimatorController : Object { }
}
