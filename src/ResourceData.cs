/*
 * Serializable wallet of hard currency, xp tokens and double xp end times, kept in obscured
 * fields. Because it is a struct, the mutating methods change only the copy they run on, and
 * changes made on a temporary copy are lost.
 */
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

    public bool SpendHard(uint amount)
    {
        // Fails without changing anything: with 100, spending 150 returns false, while spending 30
        // leaves 70.
        if (Hard < amount)
            return false;
        _hard = Hard - amount;
        return true;
    }

    public List<EntityType> XpTokens => _xpTokens ??= new List<EntityType>();

    /// <summary>
    /// DateTime.MinValue means no double xp end is recorded for that type.
    /// </summary>
    public DateTime DoubleXpEnd(XpTokenType type) => _doubleXpEnds != null && _doubleXpEnds.TryGetValue(type, out var end) ? end : DateTime.MinValue;

    public bool ActivateXpToken(EntityType token, DateTime now)
    {
        // Removes one matching token and returns false if none was held.
        if (!XpTokens.Remove(token))
            return false;
        var info = GameBins.Entities.Get<DoubleXpTokenInfo>(token);
        var end = DoubleXpEnd(info.XpTokenType);
        (_doubleXpEnds ??= new Dictionary<XpTokenType, DateTime>())[info.XpTokenType] = (end > now ? end : now).AddMinutes(info.Minutes);
        return true;
    }

    /// <summary>
    /// Ignores this instance and builds a fresh wallet from ProfileFreshData.
    /// </summary>
    public ResourceData NewCurrencyWallet()
    {
        return new ResourceData { Version = ProfileStorage.VERSION, _hard = GameBins.Entities.ProfileFreshData.Hard };
    }
}
