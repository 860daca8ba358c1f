using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;
using CombatMaster.GDI;
using Telnovik.Utils.StructBuffer;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public struct ArsenalData
{
    [JsonProperty]
    internal ObscuredUInt Version;
    [JsonProperty]
    internal List<ProfileWeaponInfo> _weapons;

    [JsonProperty]
    internal StructArray4<ObscuredUShort> _reticleTypesCounter;
    
    [JsonProperty]
    internal StructArray3<WeaponLoadout> _loadouts;

    [JsonProperty]
    internal ObscuredByte _favoriteLoadoutIndex;
    
    [JsonProperty]
    internal StructArray3<EntityType> _equippedBattlePerks;
    
    [JsonProperty]
    internal StructArray10<ObscuredUShort> _masterCamoCounters;

    private static AttachmentSlot[] _attachmentSlots;
    
    public readonly bool IsReticleMaxed(ReticleType reticle)
    {
        return false;
    }

    public List<EntityType> GetCompatibleAttachments(EntityType weapon, EntityType attachment)
    {
        return null;
    }

    public bool IsCamoAttachmentEquipped(EntityType camoReticle)
    {
        return false;
    }

    public ushort MasterCamoCounter(WeaponCategory category)
    {
        return 0;
    }

    public readonly ushort GetWeaponStatusWithLatestShopSummaryInfo(EntityType weapon, bool usedInBattle = false, bool lostInBattle = false)
    {
        return 0;
    }

    public ushort GetCamoCounter(EntityType weapon, bool usedInBattle = false, bool lostInBattle = false)
    {
        return 0;
    }

    internal void SetMasterCamoCounter(WeaponCategory category, ushort value)
    {

    }

    internal void ClearLoadoutSlot(byte loadoutIndex, LoadoutSlot slot)
    {

    }

    public bool ContainsAttachment(EntityType weapon, EntityType item)
    {
        return false;
    }

    internal void RemoveWeaponsWithMissingInfo()
    {
        
    }

    internal bool CanEquip(byte loadoutIndex, LoadoutSlot slot, EntityType attachment)
    {
        return false;
    }

    internal void EquipCamo(byte loadoutIndex, LoadoutSlot slot, EntityType camo)
    {

    }

    public readonly List<EntityType> GetSidearms()
    {
        return null;
    }

    internal void RenameLoadout(byte loadout, string name)
    {

    }

    private ushort CalculateCamoCounter(in ProfileWeaponInfo weaponStoreData, bool usedInBattle = false, bool lostInBattle = false)
    {
        return 0;
    }

    public readonly bool WeaponContainsCamoAttachment(EntityType weapon, EntityType attachment)
    {
        return false;
    }

    public readonly bool IsAttachmentSlotUnlocked(EntityType weapon, AttachmentSlot attachmentSlot)
    {
        return false;
    }

    public static Dictionary<WeaponCategory, List<EntityType>> CreateWeaponsShopSummaryData(in ArsenalData arsenalData, in ArsenalData calculatedCachedArsenalData)
    {
        return null;
    }

    public readonly ushort GetAttachmentSlotStatus(EntityType weapon, AttachmentSlot attachmentSlot, bool usedInBattle = false, bool lostInBattle = false)
    {
        return 0;
    }

    public List<EntityType> GetOwnedWeapons()
    {
        return null;
    }

    internal void AddWeapon(EntityType entity)
    {

    }

    [OnDeserialized]
    internal void ConfirmVersionDate(StreamingContext context)
    {

    }

    internal void ApplyBattleResult(BattleResult result, BattleHighlight highlight, out List<EntityType> unlocked)
    {
        unlocked = null;
    }

    internal void EquipItem(byte loadoutIndex, LoadoutSlot slot, EntityType item)
    {

    }

    public bool TryEquipCamo(byte loadoutIndex, LoadoutSlot slot, EntityType camo)
    {
        return false;
    }

    public readonly bool IsBattlePerkUnlocked(EntityType target)
    {
        return false;
    }

    internal void EquipReticle(byte loadoutIndex, LoadoutSlot slot, EntityType reticle)
    {

    }

    internal void ApplyBattleRewards(BattleResult result, uint amount)
    {

    }

    public bool CanEquipItem(byte loadoutIndex, LoadoutSlot slot, LoadoutItem loadoutItem)
    {
        return false;
    }

    public readonly bool WeaponContainsReticle(EntityType weapon, EntityType reticle)
    {
        return false;
    }

    public readonly bool IsAttachmentEquipped(byte loadoutIndex, LoadoutSlot slot, EntityType attachment)
    {
        return false;
    }

    public readonly bool IsCamoAttachmentUnlocked(EntityType camoReticle)
    {
        return false;
    }

    public readonly bool IsWeaponEquippedOnLoadout(EntityType weapon)
    {
        return false;
    }

    internal void SetLoadoutSlot(byte loadout, BattleResult target, LoadoutSlot slot)
    {

    }

    public readonly ushort GetCamoProgress(EntityType weapon, CamoAttachmentInfo camoInfo)
    {
        return 0;
    }

    internal void EquipLoadoutEquipment(byte loadoutIndex, LoadoutSlot slot, LoadoutEquipment equipment)
    {

    }

    internal void SetEquippedBattlePerk(byte index, EntityType perk)
    {

    }

    public readonly ushort TotalReticleCounter
    {
        get { return 0; }
    }

    public readonly StructArray3<EntityType> EquippedBattlePerks
    {
        get { return default; }
    }
    
    public static Dictionary<WeaponCategory, List<EntityType>> CreateWeaponsShopData(in ArsenalData arsenalData, in ArsenalData calculatedCachedArsenalData)
    {
        return null;
    }

    public bool MeetsUnlockCondition(EntityType weapon, UnlockCondition condition)
    {
        return false;
    }

    internal readonly ProfileWeaponInfo WeaponInfo(EntityType weapon, out int index)
    {
        index = 0;
        return default;
    }

    private static AttachmentSlot[] AttachmentSlots
    {
        get { return null; }
    }

    internal void SetFavoriteLoadoutIndex(byte index)
    {
        
    }

    public readonly List<EntityType> GetUnlockedAttachments(EntityType weapon, EntityType attachment)
    {
        return null;
    }

    public readonly bool HasItem(EntityType weapon, EntityType item)
    {
        return false;
    }

    public readonly bool IsCamoAttachmentOwned(EntityType camoReticle)
    {
        return false;
    }

    public bool TryEquipLoadoutItem(byte loadoutIndex, LoadoutSlot slot, LoadoutItem loadoutItem)
    {
        return false;
    }

    private ushort CalculateCamoProgress(in ProfileWeaponInfo weaponStoreData, CamoAttachmentInfo camoInfo)
    {
        return 0;
    }

    internal void ClearLoadoutSlotItem(byte loadoutIndex, LoadoutSlot slot)
    {

    }

    public readonly bool IsCamoEquipped(byte loadoutIndex, LoadoutSlot slot, EntityType camo)
    {
        return false;
    }

    private readonly bool IsAttachmentSlotUnlocked(in ProfileWeaponInfo weaponStoreData, AttachmentSlot attachmentSlot)
    {
        return false;
    }

    private readonly ushort GetCamoProgress(in ProfileWeaponInfo weaponStoreData, CamoAttachmentInfo camoInfo)
    {
        return 0;
    }

    internal void UnequipReticle(byte loadoutIndex, LoadoutSlot slot, EntityType reticle)
    {

    }

    public readonly bool IsLoadoutItemEquipped(byte loadoutIndex, LoadoutSlot slot, LoadoutItem loadoutItem)
    {
        return false;
    }

    internal void RemoveWeapon(EntityType entity)
    {

    }

    public readonly bool IsSidearm(EntityType weapon)
    {
        return false;
    }

    public readonly bool IsAttachmentSlotAvailable(EntityType weapon, AttachmentSlot attachmentSlot)
    {
        return false;
    }

    public readonly WeaponLoadout FavoriteLoadout
    {
        get { return default; }
    }

    public readonly StructArray3<WeaponLoadout> Loadouts
    {
        get { return default; }
    }

    internal void UnequipItem(byte loadoutIndex, LoadoutSlot slot, EntityType item)
    {

    }

    public readonly byte FavoriteLoadoutIndex
    {
        get { return 0; }
    }

    internal void UnequipCamo(byte loadoutIndex, LoadoutSlot slot, EntityType camo)
    {

    }

    internal void EquipAttachment(byte loadoutIndex, LoadoutSlot slot, EntityType attachment, EntityType entity)
    {

    }

    internal void SetWeaponInfo(int index, ProfileWeaponInfo weaponStoreData)
    {

    }

    public readonly bool IsUnlockConditionMet(EntityType weapon, UnlockCondition condition)
    {
        return false;
    }

    internal void ResetLoadoutSlot(byte loadoutIndex, LoadoutSlot slot)
    {

    }

    internal void ResetLoadout(byte index)
    {
        
    }

    private readonly ushort GetWeaponStatusWithLatestShopSummaryInfo(in ProfileWeaponInfo weaponStoreData, bool usedInBattle = false, bool lostInBattle = false)
    {
        return 0;
    }

    private readonly ushort GetAttachmentSlotStatus(in ProfileWeaponInfo weaponStoreData, AttachmentSlot attachmentSlot, bool usedInBattle = false, bool lostInBattle = false)
    {
        return 0;
    }
    
    [OnSerializing]
    internal void SetTheVersionDate(StreamingContext context)
    {

    }

    public readonly bool HasItem(in ProfileWeaponInfo weaponStoreData, EntityType item)
    {
        return false;
    }

    private ushort GetCamoUnlockProgress(in ProfileWeaponInfo weaponStoreData, CamoAttachmentInfo camoInfo)
    {
        return 0;
    }

    public bool TryEquipAttachment(byte loadoutIndex, LoadoutSlot slot, EntityType attachment)
    {
        return false;
    }

    public readonly bool IsCamoUnlocked(EntityType camo)
    {
        return false;
    }

    public bool TryUnequipAttachment(byte loadoutIndex, LoadoutSlot slot, EntityType attachment)
    {
        return false;
    }

    internal void ApplyBattleHighlights(BattleResult result, BattleHighlight highlight, out List<EntityType> unlocked)
    {
        unlocked = null;
    }

    public readonly bool CanUseAttachmentSlot(EntityType weapon, AttachmentSlot attachmentSlot)
    {
        return false;
    }

    public readonly bool HasMissingWeaponInfo()
    {
        return false;
    }

    private ushort CalculateWeaponStatus(in ProfileWeaponInfo weaponStoreData, bool usedInBattle = false, bool lostInBattle = false)
    {
        return 0;
    }

    public readonly ushort GetMasterCamoProgress(WeaponCategory category)
    {
        return 0;
    }

    private ushort GetCamoMasteryProgress(in ProfileWeaponInfo weaponStoreData, CamoAttachmentInfo camoInfo)
    {
        return 0;
    }

    internal ProfileWeaponInfo GetOrAddWeaponInfo(EntityType weapon, out int index)
    {
        index = 0;
        return default;
    }

    private readonly bool IsUnlockConditionMet(in ProfileWeaponInfo weaponStoreData, UnlockCondition condition)
    {
        return false;
    }

    internal ProfileWeaponInfo AddWeaponInfo(EntityType weapon, out int index)
    {
        index = 0;
        return default;
    }

    public readonly bool IsItemEquipped(byte loadoutIndex, LoadoutSlot slot, EntityType item)
    {
        return false;
    }

    public bool TryUnlockCamoAttachment(EntityType camoReticle)
    {
        return false;
    }

    public readonly bool IsEntityOwned(EntityType entity)
    {
        return false;
    }

    public readonly ProfileWeaponInfo WeaponInfo(EntityType weapon)
    {
        return default;
    }

    public bool IsWeaponOwned(EntityType weapon)
    {
        return false;
    }

    public readonly bool IsReticleEquipped(byte loadoutIndex, LoadoutSlot slot, EntityType reticle)
    {
        return false;
    }

    internal void UnequipLoadoutSlot(byte loadoutIndex, LoadoutSlot slot)
    {

    }
}
