using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.Fields)]
public struct StatData
{
    [JsonProperty] internal ObscuredUShort Version;
    [JsonProperty] internal ObscuredUInt _experience;

    /// <summary>
    /// The player's experience, counted from the start: the game data's levels turn it into the player's level
    /// </summary>
    public uint Experience => _experience;
}
