using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.Fields)]
public struct ResourceData
{
    [JsonProperty] internal ObscuredUInt Version;
    [JsonProperty] internal ObscuredUInt _hard;
    [JsonProperty] internal List<EntityType> _xpTokens;
    [JsonProperty] internal Dictionary<XpTokenType, DateTime> _doubleXpEnds;

    public uint Hard => _hard;

    /// <summary>
    /// Pays the amount in hard currency: refused, with nothing spent, when the wallet holds less
    /// </summary>
    public bool SpendHard(uint amount)
    {
        if (Hard < amount)
            return false;
        _hard = Hard - amount;
        return true;
    }

    /// <summary>
    /// The double-XP tokens the player holds, one entry per token
    /// </summary>
    public List<EntityType> XpTokens => _xpTokens ??= new List<EntityType>();

    /// <summary>
    /// When the double XP of the kind ends (server time); long past when none was activated
    /// </summary>
    public DateTime DoubleXpEnd(XpTokenType type) => _doubleXpEnds != null && _doubleXpEnds.TryGetValue(type, out var end) ? end : DateTime.MinValue;

    /// <summary>
    /// Spends one token of the kind: its double XP runs the token's minutes longer, from now if it had ended
    /// </summary>
    public bool ActivateXpToken(EntityType token, DateTime now)
    {
        if (!XpTokens.Remove(token))
            return false;
        var info = GameBins.Entities.Get<DoubleXpTokenInfo>(token);
        var end = DoubleXpEnd(info.XpTokenType);
        (_doubleXpEnds ??= new Dictionary<XpTokenType, DateTime>())[info.XpTokenType] = (end > now ? end : now).AddMinutes(info.Minutes);
        return true;
    }

    /// <summary>
    /// The wallet of a new player: the hard currency the game data gives to start with
    /// </summary>
    public ResourceData NewCurrencyWallet()
    {
        return new ResourceData { Version = ProfileStorage.VERSION, _hard = GameBins.Entities.ProfileFreshData.Hard };
    }
}
