using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

/// <summary>
/// The JSON settings the client saves and loads its data with
/// </summary>
public static class JSONObject
{
    public static readonly JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings
    {
        Converters = { new StructArrayJsonConverter() }
    };

    /// <summary>
    /// A copy that shares nothing with the value: written to JSON and read back
    /// </summary>
    public static T DeepClone<T>(this T value) =>
        JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, jsonSerializerSettings), jsonSerializerSettings);

    /// <summary>
    /// StructArrayN&lt;T&gt; (Telnovik.Utils.StructBuffer) as a JSON array of its elements
    /// </summary>
    private sealed class StructArrayJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) =>
            objectType.IsGenericType && objectType.Namespace == "Telnovik.Utils.StructBuffer" && objectType.Name.StartsWith("StructArray");

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var type = value.GetType();
            var item = type.GetProperty("Item");
            var count = (int)type.GetProperty("Capacity")!.GetValue(value)!;
            serializer.Serialize(writer, Enumerable.Range(0, count).Select(i => item!.GetValue(value, new object[] { i })).ToArray());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var elements = serializer.Deserialize(reader, typeof(List<>).MakeGenericType(objectType.GetGenericArguments()));
            return elements == null ? Activator.CreateInstance(objectType) : Activator.CreateInstance(objectType, elements);
        }
    }
}
