// Stand-in for CodeStage Anti-Cheat Toolkit's obscured types (not the real library): each Obscured* value holds its
// plain value (nothing is hidden from memory readers), converts to and from the plain type both ways, and is written
// to JSON as that plain value.
using System;
using Newtonsoft.Json;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    internal interface IObscuredValue
    {
        object Value { get; }
        Type PlainType { get; }
    }

    [Serializable, JsonConverter(typeof(ObscuredJsonConverter))]
    public struct ObscuredUInt : IEquatable<ObscuredUInt>, IObscuredValue
    {
        /// <summary>
        /// The toolkit's real struct keeps this value encrypted under a random key, with a fake
        /// copy for its cheating detector. Here a change made to this memory from outside is
        /// neither masked nor detected.
        /// </summary>
        private uint _value;
        public static implicit operator ObscuredUInt(uint value) => new() { _value = value };
        public static implicit operator uint(ObscuredUInt value) => value._value;
        public bool Equals(ObscuredUInt other) => _value == other._value;
        public override bool Equals(object obj) => obj is ObscuredUInt other && Equals(other);
        public override int GetHashCode() => _value.GetHashCode();
        public override string ToString() => _value.ToString();
        object IObscuredValue.Value => _value;
        Type IObscuredValue.PlainType => typeof(uint);
    }

    [Serializable, JsonConverter(typeof(ObscuredJsonConverter))]
    public struct ObscuredUShort : IEquatable<ObscuredUShort>, IObscuredValue
    {
        private ushort _value;
        public static implicit operator ObscuredUShort(ushort value) => new() { _value = value };
        public static implicit operator ushort(ObscuredUShort value) => value._value;
        public bool Equals(ObscuredUShort other) => _value == other._value;
        public override bool Equals(object obj) => obj is ObscuredUShort other && Equals(other);
        public override int GetHashCode() => _value.GetHashCode();
        public override string ToString() => _value.ToString();
        object IObscuredValue.Value => _value;
        Type IObscuredValue.PlainType => typeof(ushort);
    }

    [Serializable, JsonConverter(typeof(ObscuredJsonConverter))]
    public struct ObscuredByte : IEquatable<ObscuredByte>, IObscuredValue
    {
        private byte _value;
        public static implicit operator ObscuredByte(byte value) => new() { _value = value };
        public static implicit operator byte(ObscuredByte value) => value._value;
        public bool Equals(ObscuredByte other) => _value == other._value;
        public override bool Equals(object obj) => obj is ObscuredByte other && Equals(other);
        public override int GetHashCode() => _value.GetHashCode();
        public override string ToString() => _value.ToString();
        object IObscuredValue.Value => _value;
        Type IObscuredValue.PlainType => typeof(byte);
    }

    [Serializable, JsonConverter(typeof(ObscuredJsonConverter))]
    public struct ObscuredBool : IEquatable<ObscuredBool>, IObscuredValue
    {
        private bool _value;
        public static implicit operator ObscuredBool(bool value) => new() { _value = value };
        public static implicit operator bool(ObscuredBool value) => value._value;
        public bool Equals(ObscuredBool other) => _value == other._value;
        public override bool Equals(object obj) => obj is ObscuredBool other && Equals(other);
        public override int GetHashCode() => _value.GetHashCode();
        public override string ToString() => _value.ToString();
        object IObscuredValue.Value => _value;
        Type IObscuredValue.PlainType => typeof(bool);
    }

    [Serializable, JsonConverter(typeof(ObscuredJsonConverter))]
    public struct ObscuredString : IEquatable<ObscuredString>, IObscuredValue
    {
        private string _value;
        public static implicit operator ObscuredString(string value) => new() { _value = value };
        public static implicit operator string(ObscuredString value) => value._value;
        public bool Equals(ObscuredString other) => _value == other._value;
        public override bool Equals(object obj) => obj is ObscuredString other && Equals(other);
        public override int GetHashCode() => _value?.GetHashCode() ?? 0;
        public override string ToString() => _value;
        object IObscuredValue.Value => _value;
        Type IObscuredValue.PlainType => typeof(string);
    }

    public sealed class ObscuredJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(IObscuredValue).IsAssignableFrom(Nullable.GetUnderlyingType(objectType) ?? objectType);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => serializer.Serialize(writer, ((IObscuredValue)value).Value);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var type = Nullable.GetUnderlyingType(objectType) ?? objectType;
            if (reader.TokenType == JsonToken.Null && type != objectType) return null;
            var plain = ((IObscuredValue)Activator.CreateInstance(type)).PlainType;
            return type.GetMethod("op_Implicit", new[] { plain })!.Invoke(null, new[] { serializer.Deserialize(reader, plain) });
        }
    }
}
