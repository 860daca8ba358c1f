using CodeStage.AntiCheat.ObscuredTypes;
using CombatMaster.GDI.Managers;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.Fields)]
public struct ResourceData
{
    [JsonProperty] internal ObscuredUInt Version;
    [JsonProperty] internal ObscuredUInt _hard;

    public uint Hard => _hard;

    /// <summary>
    /// The wallet of a new player: the hard currency the game data gives to start with
    /// </summary>
    public ResourceData NewCurrencyWallet()
    {
        return new ResourceData { Version = ProfileStorage.VERSION, _hard = GameBins.Entities.ProfileFreshData.Hard };
    }
}
