/*
 * Serializable per-weapon profile record holding the weapon, an obscured level and an item list,
 * serialized by fields only.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using CombatMaster.GDI;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.Fields)]
public struct ProfileWeaponInfo
{
    [JsonProperty] public EntityType Weapon;
    [JsonProperty] public ObscuredByte Level;
    [JsonProperty] public List<EntityType> Items;
}
