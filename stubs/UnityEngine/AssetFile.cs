// Part of the UnityEngine stand-in (Unity's engine, not rebuilt): reads a serialized asset file (<path>.asset) for
// Resources.Load, as Unity's deserializer reads a .asset file. The file is one JSON object: "$type" (full .NET type
// name), "name", and the serialized fields by name (Unity's rules, FormerlySerializedAs too). Values: numbers, bools,
// strings, enums (name or number), arrays and List<T>, serializable structs/classes as objects (a "$type" key picks
// a derived type, as [SerializeReference] needs), {"$ref": "Other/Path"} or {"$ref": "#Name"} for Objects, and
// inline Objects with a "$type" as sub-assets. A type with a [JsonConverter] is read by Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Unity's text .asset files are YAML documents whose references use fileID and guid; this stub
    /// parses only its own JSON layout, so such a file fails to parse, is logged as an error, and
    /// Read returns null.
    /// </summary>
    internal sealed class AssetFile
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<string, Type> Types = new();
        private static readonly Dictionary<Type, Dictionary<string, FieldInfo>> FieldsOf = new();
        private static readonly HashSet<(Type, string)> Warned = new();

        private readonly string _file;
        private readonly Dictionary<string, Object> _named = new();
        private readonly Dictionary<JObject, Object> _inline = new(ReferenceEqualityComparer.Instance);
        private readonly List<(Object asset, JObject data)> _assets = new(); // deepest first
        private readonly List<ISerializationCallbackReceiver> _created = new(); // deepest first

        private AssetFile(string file) => _file = file;

        internal static Object[] Read(string file, Action<Object[]> created)
        {
            var reader = new AssetFile(file);
            JObject root;
            try
            {
                using var text = new JsonTextReader(new StringReader(File.ReadAllText(file))) { DateParseHandling = DateParseHandling.None };
                root = JObject.Load(text);
            }
            catch (Exception e) when (e is JsonException or IOException)
            {
                Debug.LogError($"{file}: {e.Message}");
                return null;
            }
            reader.Collect(root);
            if (!reader._inline.TryGetValue(root, out var main))
            {
                Debug.LogError($"{file}: \"$type\" {root["$type"]} is not a UnityEngine.Object type");
                return null;
            }
            var assets = reader._assets.Select(a => a.asset).Where(a => !ReferenceEquals(a, main)).Prepend(main).ToArray();
            created(assets);
            foreach (var (asset, data) in reader._assets) reader.Populate(asset, data);
            foreach (var receiver in reader._created)
                try { receiver.OnAfterDeserialize(); }
                catch (Exception e) { Debug.LogException(e); }
            foreach (var (asset, _) in reader._assets)
                if (asset is ScriptableObject)
                {
                    Engine.Invoke(asset, "Awake");
                    Engine.Invoke(asset, "OnEnable");
                }
            return assets;
        }

        // Creates every inline Object (the main asset included) and names it, so "#name" finds it wherever it stands.
        private void Collect(JToken token)
        {
            var data = token as JObject;
            var type = TypeOf(data);
            var asset = type != null && typeof(Object).IsAssignableFrom(type) ? (Object)New(type) : null;
            if (asset != null)
            {
                asset.name = (string)data["name"] ?? Path.GetFileNameWithoutExtension(_file);
                _named.TryAdd(asset.name, asset);
                _inline[data] = asset;
            }
            foreach (var child in token.Children()) Collect(child);
            if (asset != null) _assets.Add((asset, data));
        }

        private object Populate(object target, JObject data)
        {
            var type = target.GetType();
            var fields = Fields(type);
            foreach (var property in data.Properties())
            {
                if (property.Name == "$type" || property.Name == "name" && target is Object) continue;
                if (!fields.TryGetValue(property.Name, out var field))
                {
                    // Unity drops data for a field that no longer exists without any message; this
                    // stub logs a warning, once per type and property name.
                    WarnOnce(type, property.Name, $"{_file}: {type.FullName} has no serialized field '{property.Name}'; ignored");
                    continue;
                }
                try { field.SetValue(target, Value(property.Value, field.FieldType)); }
                catch (Exception e) { Debug.LogError($"{_file}: {type.Name}.{field.Name}: {e.Message}"); }
            }
            if (target is ISerializationCallbackReceiver receiver)
                if (type.IsValueType) receiver.OnAfterDeserialize(); // a struct is copied into its owner now
                else _created.Add(receiver);
            return target;
        }

        private object Value(JToken token, Type type)
        {
            // A JSON null leaves a class-typed field null here, whereas Unity's serializer,
            // outside [SerializeReference], fills a null serializable class field with a new
            // instance and a null string with an empty one.
            if (token.Type == JTokenType.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (typeof(Object).IsAssignableFrom(type)) return Reference(token, type);
            if (token is JValue || type.IsDefined(typeof(JsonConverterAttribute), true)) return token.ToObject(type);
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var element = type.IsArray ? type.GetElementType()! : type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (var item in (JArray)token) list.Add(Value(item, element));
                if (!type.IsArray) return list;
                var array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            var data = (JObject)token;
            var actual = data["$type"] == null ? type : TypeOf(data);
            if (actual == null || !type.IsAssignableFrom(actual) || actual.IsAbstract)
                throw new JsonException($"{data["$type"] ?? type.Name} is not a concrete {type.Name}");
            return Populate(New(actual), data);
        }

        private Object Reference(JToken token, Type type)
        {
            var path = (string)(token as JObject)?["$ref"];
            Object target = null;
            if (path != null) target = path.StartsWith('#') ? _named.GetValueOrDefault(path[1..]) : Resources.Load(path, typeof(Object));
            else if (token is JObject data) target = _inline.GetValueOrDefault(data);
            if (target != null && type.IsInstanceOfType(target)) return target;
            Debug.LogWarning($"{_file}: {path ?? (string)token["$type"]} is not a {type.Name} here; null");
            return null;
        }

        private static Dictionary<string, FieldInfo> Fields(Type type)
        {
            if (FieldsOf.TryGetValue(type, out var fields)) return fields;
            fields = new Dictionary<string, FieldInfo>();
            for (var t = type; t != null; t = t.BaseType)
                foreach (var field in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly).Where(Engine.IsSerialized))
                {
                    fields.TryAdd(field.Name, field);
                    foreach (var old in field.GetCustomAttributes<FormerlySerializedAsAttribute>()) fields.TryAdd(old.oldName, field);
                }
            return FieldsOf[type] = fields;
        }

        // The type named by "$type", looked up in every assembly loaded.
        private static Type TypeOf(JObject data)
        {
            var name = (string)data?["$type"];
            if (name == null) return null;
            if (Types.TryGetValue(name, out var type)) return type;
            type = Type.GetType(name) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
            if (type != null) Types[name] = type;
            else WarnOnce(null, name, $"\"$type\": no type {name} is loaded");
            return type;
        }

        // Art placeholders (Texture2D, Material…) have no parameterless constructor: the shortest one gets defaults.
        private static object New(Type type)
        {
            if (type.IsValueType || type.GetConstructor(AnyInstance, Type.EmptyTypes) != null) return Activator.CreateInstance(type, true);
            foreach (var constructor in type.GetConstructors(AnyInstance).OrderBy(c => c.GetParameters().Length))
                try { return constructor.Invoke(constructor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray()); }
                catch (TargetInvocationException) { }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        private static void WarnOnce(Type type, string key, string message)
        {
            if (Warned.Add((type, key))) Debug.LogWarning(message);
        }
    }
}
