using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using CombatMaster.GDI;
using Newtonsoft.Json;

/// <summary>
/// A weapon the player owns: its level and the items (attachments, camos) the player has for it
/// </summary>
[JsonObject(MemberSerialization.Fields)]
public struct ProfileWeaponInfo
{
    [JsonProperty] public EntityType Weapon;
    [JsonProperty] public ObscuredByte Level;
    [JsonProperty] public List<EntityType> Items;
}
