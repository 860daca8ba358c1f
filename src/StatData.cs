/*
 * Serializable stats record with an obscured version and experience; Experience exposes the
 * experience read-only.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.Fields)]
public struct StatData
{
    [JsonProperty] internal ObscuredUShort Version;
    [JsonProperty] internal ObscuredUInt _experience;

    public uint Experience => _experience;
}
