/*
 * Deep-copies values by serializing them to JSON and back with Json.NET. A converter lets generic
 * StructArray types from Telnovik.Utils.StructBuffer make the round trip. It writes such a value
 * as a JSON array of its Capacity elements, read through the indexer, and reads it back as a List
 * of the element type passed to the type's constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

public static class JsonExtensions
{
    public static readonly JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
    {
        Converters = { new StructArrayJsonConverter() }
    };

    /// <summary>
    /// Only what Json.NET serializes survives the copy; for example, with default settings private
    /// fields are dropped unless they are marked for serialization.
    /// </summary>
    public static T DeepClone<T>(this T value) =>
        JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, jsonSerializerSettings), jsonSerializerSettings);

    private sealed class StructArrayJsonConverter : JsonConverter
    {
        /// <summary>
        /// Matches by namespace and name prefix, so a generic type with any number of type
        /// parameters qualifies.
        /// </summary>
        public override bool CanConvert(Type objectType) =>
            objectType.IsGenericType && objectType.Namespace == "Telnovik.Utils.StructBuffer" && objectType.Name.StartsWith("StructArray");

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var type = value.GetType();
            var item = type.GetProperty("Item");
            // Writes every slot up to Capacity, not a used count, so unset slots appear as default
            // values.
            var count = (int)type.GetProperty("Capacity")!.GetValue(value)!;
            serializer.Serialize(writer, Enumerable.Range(0, count).Select(i => item!.GetValue(value, new object[] { i })).ToArray());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var elements = serializer.Deserialize(reader, typeof(List<>).MakeGenericType(objectType.GetGenericArguments()));
            // A JSON null gives an instance built with the parameterless constructor.
            return elements == null ? Activator.CreateInstance(objectType) : Activator.CreateInstance(objectType, elements);
        }
    }
}
