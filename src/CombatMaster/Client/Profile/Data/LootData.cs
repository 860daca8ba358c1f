/*
 * Holds the serializable loot part of a player profile, and builds a fresh default value for a new
 * profile.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using CombatMaster.Client.Profile.Store;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Newtonsoft.Json;
using System.Collections.Generic;

#nullable disable
namespace CombatMaster.Client.Profile.Data;

/// <summary>
/// Json.NET serializes the fields rather than the properties, so these internal fields go into the
/// saved data.
/// </summary>
[JsonObject(MemberSerialization.Fields)]
public struct LootData
{
  [JsonProperty]
  internal ObscuredUInt Version;
  [JsonProperty]
  internal List<EntityType> _boughtShopBundles;
  [JsonProperty]
  internal List<BattlePassData> _battlePassDatas;

  /// <summary>
  /// Ignores the current instance and returns a new value at the current storage version, with no
  /// bought bundles and one entry for the current battle pass.
  /// </summary>
  public LootData InitNewLoot() => new LootData
  {
    Version = ProfileStorage.VERSION, _boughtShopBundles = new List<EntityType>(),
    _battlePassDatas = new List<BattlePassData> { new BattlePassData(GameBins.Entities.Loot.CurrentBattlePass) }
  };
}
