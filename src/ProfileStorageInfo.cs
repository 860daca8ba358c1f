/*
 * Holds saved profile metadata in anti-cheat obscured types, and Newtonsoft writes it to JSON and
 * reads it back.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;

/// <summary>
/// Fields mode makes Json.NET serialize the struct's fields, internal ones included, instead of its
/// properties.
/// </summary>
[JsonObjectAttribute(MemberSerialization.Fields)]
public struct ProfileStorageInfo
{
    [JsonPropertyAttribute]
    internal ObscuredUInt Version;
    [JsonPropertyAttribute]
    internal ObscuredUInt _lastPlayFabSyncTime;
    [JsonPropertyAttribute]
    internal ObscuredString _name;
    [JsonPropertyAttribute]
    internal ObscuredBool _isHacker;
    [JsonPropertyAttribute]
    internal ObscuredBool _isServerProfile;
}
