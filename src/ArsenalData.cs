/*
 * Keeps a player's arsenal profile: owned weapons with their level and unlocked items, three
 * weapon loadouts, a favorite loadout index and equipped battle perks, saved as JSON with only the
 * marked members. Ownership lives in _weapons and is found by a linear search in WeaponInfo. Equip
 * requests pass through CanEquipItem or CanEquipAttachment before EquipItem or EquipAttachment
 * change a loadout. Those checks combine ownership, static weapon data from GameBins.Entities, and
 * level-based unlock conditions. The serialization hooks keep _weapons non-null after loading and
 * stamp Version before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Telnovik.Utils.StructBuffer;
using Newtonsoft.Json;

/// <summary>
/// Opt-in serialization writes only members marked JsonProperty, so the static _attachmentSlots
/// cache is never saved.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public struct ArsenalData
{
    /// <summary>
    /// Overwritten with ProfileStorage.VERSION in OnSerializing, so saved data always reports the
    /// current version whatever value was loaded.
    /// </summary>
    [JsonProperty]
    internal ObscuredUInt Version;
    /// <summary>
    /// One record per owned weapon when added through GetOrAddWeaponInfo. May be null until a
    /// weapon is added or the data is deserialized, so readers guard with ?? or ?.
    /// </summary>
    [JsonProperty]
    internal List<ProfileWeaponInfo> _weapons;

    [JsonProperty]
    internal StructArray4<ObscuredUShort> _reticleTypesCounter;
    
    /// <summary>
    /// Exactly three loadouts, addressed by byte index. Each is indexed by LoadoutSlot to reach its
    /// LoadoutItem.
    /// </summary>
    [JsonProperty]
    internal StructArray3<WeaponLoadout> _loadouts;

    /// <summary>
    /// Defaults to 0 and changes only through SetFavoriteLoadoutIndex, which checks the index
    /// against _loadouts first.
    /// </summary>
    [JsonProperty]
    internal ObscuredByte _favoriteLoadoutIndex;
    
    [JsonProperty]
    internal StructArray3<EntityType> _equippedBattlePerks;
    
    [JsonProperty]
    internal StructArray10<ObscuredUShort> _masterCamoCounters;

    private static AttachmentSlot[] _attachmentSlots;

    /// <summary>
    /// Builds a new arsenal without reading or changing this instance. Perk slot 0 gets the
    /// fresh-profile perk and the other two get Null. Each loadout takes its name and its primary,
    /// secondary and lethal weapons from ProfileFreshData. A weapon used in two loadouts is
    /// recorded once, because AddWeapon goes through GetOrAddWeaponInfo.
    /// </summary>
    public ArsenalData InitNewArsenal()
    {
        var fresh = GameBins.Entities.ProfileFreshData;
        var arsenal = new ArsenalData { Version = ProfileStorage.VERSION, _weapons = new List<ProfileWeaponInfo>() };
        arsenal._equippedBattlePerks = new StructArray3<EntityType>(new EntityType[] { fresh.BattlePerk, EntityType.Null, EntityType.Null });
        var loadouts = fresh.WeaponLoadouts;
        for (byte i = 0; i < StructArray3<WeaponLoadout>.Length; i++)
        {
            arsenal._loadouts[i] = new WeaponLoadout { Name = loadouts[i].LoadoutName.ToString() };
            foreach (var (slot, weapon) in new[] { (LoadoutSlot.Primary, loadouts[i].PrimaryWeapon), (LoadoutSlot.Secondary, loadouts[i].SecondaryWeapon), (LoadoutSlot.Lethal, loadouts[i].LethalWeapon) })
            {
                // Null entries leave the slot untouched, so a fresh loadout can have empty slots.
                if (weapon == EntityType.Null) continue;
                arsenal.AddWeapon(weapon);
                arsenal.EquipItem(i, slot, weapon);
            }
        }
        return arsenal;
    }
    
    public readonly bool IsReticleMaxed(SightType reticle)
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

    /// <summary>
    /// An out-of-range index yields the default item instead of indexing _loadouts. Otherwise the
    /// attachment is allowed only when the slot holds a non-Null weapon for which HasItem accepts
    /// the attachment.
    /// </summary>
    internal bool CanEquipAttachment(byte loadoutIndex, LoadoutSlot slot, EntityType attachment)
    {
        var weapon = loadoutIndex < _loadouts.Capacity ? _loadouts[loadoutIndex][slot].Item : default;
        return weapon != EntityType.Null && HasItem(weapon, attachment);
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

    /// <summary>
    /// Resolves the stored record for the weapon and defers to the private overload. An unowned
    /// weapon gets a default record, which has a zero level.
    /// </summary>
    public readonly bool IsAttachmentSlotUnlocked(EntityType weapon, AttachmentSlot attachmentSlot)
    {
        return IsAttachmentSlotUnlocked(WeaponInfo(weapon), attachmentSlot);
    }

    public static Dictionary<WeaponCategory, List<EntityType>> CreateWeaponsShopSummaryData(in ArsenalData arsenalData, in ArsenalData calculatedCachedArsenalData)
    {
        return null;
    }

    public readonly ushort GetAttachmentSlotStatus(EntityType weapon, AttachmentSlot attachmentSlot, bool usedInBattle = false, bool lostInBattle = false)
    {
        return 0;
    }

    /// <summary>
    /// Returns a new list on each call. It is empty when _weapons is null, and it follows the order
    /// in which weapons were added.
    /// </summary>
    public List<EntityType> GetOwnedWeapons()
    {
        return (_weapons ?? new List<ProfileWeaponInfo>()).Select(info => info.Weapon).ToList();
    }

    /// <summary>
    /// Adds a weapon only if it is missing, so repeated calls never create duplicate records.
    /// </summary>
    internal void AddWeapon(EntityType entity)
    {
        GetOrAddWeaponInfo(entity, out _);
    }

    /// <summary>
    /// Newtonsoft calls this after loading, so later code can use _weapons without a null check
    /// even when the JSON omitted it.
    /// </summary>
    [OnDeserialized]
    internal void OnDeserialized(StreamingContext context)
    {
        _weapons ??= new List<ProfileWeaponInfo>();
    }

    internal void ApplyBattleResult(BattleResult result, BattleHighlight highlight, out List<EntityType> unlocked)
    {
        unlocked = null;
    }

    /// <summary>
    /// Performs no ownership or slot-type check; TryEquipLoadoutItem checks first through
    /// CanEquipItem. Any attachments the slot held before are dropped, because the new item starts
    /// with an empty list.
    /// </summary>
    internal void EquipItem(byte loadoutIndex, LoadoutSlot slot, EntityType item)
    {
        var loadout = _loadouts[loadoutIndex];
        loadout[slot] = new LoadoutItem { Item = item, Attachments = new List<EntityType>() };
        // Stores the changed loadout back into _loadouts so the slot change is kept.
        _loadouts[loadoutIndex] = loadout;
    }

    /// <summary>
    /// Camos follow the same ownership and replacement rules as any other attachment.
    /// </summary>
    public bool TryEquipCamo(byte loadoutIndex, LoadoutSlot slot, EntityType camo)
    {
        return TryEquipAttachment(loadoutIndex, slot, camo);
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
        var weapon = loadoutItem.Item;
        // Lambdas inside a struct cannot capture this, so the Attachments check below works
        // through a local copy.
        var arsenal = this;
        var info = GameBins.Entities.Get<global::CombatMaster.GDI.WeaponInfo>(weapon);
        // Rejects the item when the index is out of range, when the weapon has no static
        // WeaponInfo, or when its LoadoutSlotType flags do not overlap the slot. It is also
        // rejected when the weapon is unowned or any listed attachment fails HasItem. A null
        // attachment list counts as empty and passes.
        return loadoutIndex < _loadouts.Capacity && info != null && (info.LoadoutSlotType & slot) != 0 && IsWeaponOwned(weapon)
               && (loadoutItem.Attachments ?? new List<EntityType>()).All(attachment => arsenal.HasItem(weapon, attachment));
    }

    public readonly bool WeaponContainsReticle(EntityType weapon, EntityType reticle)
    {
        return false;
    }

    public readonly bool IsAttachmentEquipped(byte loadoutIndex, LoadoutSlot slot, EntityType attachment)
    {
        // A slot whose attachment list is null reports false rather than throwing.
        return _loadouts[loadoutIndex][slot].Attachments?.Contains(attachment) == true;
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
        get { return _equippedBattlePerks; }
    }
    
    public static Dictionary<WeaponCategory, List<EntityType>> CreateWeaponsShopData(in ArsenalData arsenalData, in ArsenalData calculatedCachedArsenalData)
    {
        return null;
    }

    public bool MeetsUnlockCondition(EntityType weapon, UnlockCondition condition)
    {
        return IsUnlockConditionMet(weapon, condition);
    }

    /// <summary>
    /// Linear search by weapon. Index is -1 and the result is the default record when _weapons is
    /// null or lacks the weapon.
    /// </summary>
    internal readonly ProfileWeaponInfo WeaponInfo(EntityType weapon, out int index)
    {
        index = _weapons?.FindIndex(info => info.Weapon == weapon) ?? -1;
        return index < 0 ? default : _weapons[index];
    }

    private static AttachmentSlot[] AttachmentSlots
    {
        get { return null; }
    }

    /// <summary>
    /// Checked before storing so that FavoriteLoadout can index _loadouts with the stored value.
    /// </summary>
    internal void SetFavoriteLoadoutIndex(byte index)
    {
        _loadouts.RequireIndexInBounds(index);
        _favoriteLoadoutIndex = index;
    }

    public readonly List<EntityType> GetUnlockedAttachments(EntityType weapon, EntityType attachment)
    {
        return null;
    }

    public readonly bool HasItem(EntityType weapon, EntityType item)
    {
        return HasItem(WeaponInfo(weapon), item);
    }

    public readonly bool IsCamoAttachmentOwned(EntityType camoReticle)
    {
        return false;
    }

    /// <summary>
    /// EquipItem first clears the slot's attachments, then each listed attachment is applied in
    /// order. If two share a SubCategory, the later one wins.
    /// </summary>
    public bool TryEquipLoadoutItem(byte loadoutIndex, LoadoutSlot slot, LoadoutItem loadoutItem)
    {
        if (!CanEquipItem(loadoutIndex, slot, loadoutItem))
        {
            return false;
        }

        EquipItem(loadoutIndex, slot, loadoutItem.Item);
        foreach (var attachment in loadoutItem.Attachments ?? new List<EntityType>())
        {
            EquipAttachment(loadoutIndex, slot, attachment, loadoutItem.Item);
        }
        return true;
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
        // A slot counts as unlocked when the weapon's static table has any attachment for it at or
        // below the stored level. For example, level 4 with entries requiring 2 and 6 gives true.
        // A missing table, slot or list gives false.
        var attachments = GameBins.Entities.Get<global::CombatMaster.GDI.WeaponInfo>(weaponStoreData.Weapon)?.Attachments;
        var level = weaponStoreData.Level;
        return attachments != null && attachments.TryGetValue(attachmentSlot, out var list) && list != null
               && list.Any(attachment => level >= attachment.RequiredLevel);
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
        get { return _loadouts[FavoriteLoadoutIndex]; }
    }

    public readonly StructArray3<WeaponLoadout> Loadouts
    {
        get { return _loadouts; }
    }

    internal void UnequipItem(byte loadoutIndex, LoadoutSlot slot, EntityType item)
    {

    }

    /// <summary>
    /// Reads the stored index directly; SetFavoriteLoadoutIndex is the only place it is validated.
    /// </summary>
    public readonly byte FavoriteLoadoutIndex
    {
        get { return _favoriteLoadoutIndex; }
    }

    internal void UnequipCamo(byte loadoutIndex, LoadoutSlot slot, EntityType camo)
    {

    }

    /// <summary>
    /// Does nothing if the slot no longer holds the given weapon, so attachments never end up on a
    /// different weapon.
    /// </summary>
    internal void EquipAttachment(byte loadoutIndex, LoadoutSlot slot, EntityType attachment, EntityType weapon)
    {
        var item = _loadouts[loadoutIndex][slot];
        if (item.Item != weapon) return;
        item.Attachments ??= new List<EntityType>();
        // Keeps at most one attachment per SubCategory. With scope A equipped, equipping scope B
        // of the same SubCategory leaves only B.
        item.Attachments.RemoveAll(equipped => equipped.SubCategory == attachment.SubCategory);
        item.Attachments.Add(attachment);
        var loadout = _loadouts[loadoutIndex];
        loadout[slot] = item;
        _loadouts[loadoutIndex] = loadout;
    }

    /// <summary>
    /// Expects an index from WeaponInfo or GetOrAddWeaponInfo. The List indexer throws for an
    /// out-of-range index, including -1.
    /// </summary>
    internal void SetWeaponInfo(int index, ProfileWeaponInfo weaponStoreData)
    {
        _weapons[index] = weaponStoreData;
    }

    public readonly bool IsUnlockConditionMet(EntityType weapon, UnlockCondition condition)
    {
        return IsUnlockConditionMet(WeaponInfo(weapon), condition);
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
    
    /// <summary>
    /// Runs before each JSON write, so the saved Version always matches the running profile format.
    /// </summary>
    [OnSerializing]
    internal void OnSerializing(StreamingContext context)
    {
        Version = ProfileStorage.VERSION;
    }

    /// <summary>
    /// An item listed in the weapon's Items is owned outright. Otherwise only an Attachment-kind
    /// item can qualify. It must appear in the weapon's static list for the slot given by its
    /// SubCategory, and the stored level must reach that entry's RequiredLevel. For example, level
    /// 3 against RequiredLevel 5 gives false until the weapon reaches level 5.
    /// </summary>
    public readonly bool HasItem(in ProfileWeaponInfo weaponStoreData, EntityType item)
    {
        if (weaponStoreData.Items?.Contains(item) == true)
        {
            return true;
        }

        var attachments = GameBins.Entities.Get<global::CombatMaster.GDI.WeaponInfo>(weaponStoreData.Weapon)?.Attachments;
        var withLevel = item.Kind == EntityType.Category.Attachment && attachments != null && attachments.TryGetValue((AttachmentSlot)item.SubCategory, out var list) && list != null
            ? list.FirstOrDefault(attachment => attachment.Id == item) : default;
        // The Null check stops a Null item from matching the default entry that FirstOrDefault
        // returns when nothing matches.
        return item != EntityType.Null && withLevel.Id == item && IsUnlockConditionMet(weaponStoreData, new UnlockCondition { RequiredLevel = withLevel.RequiredLevel });
    }

    private ushort GetCamoUnlockProgress(in ProfileWeaponInfo weaponStoreData, CamoAttachmentInfo camoInfo)
    {
        return 0;
    }

    /// <summary>
    /// Passes the slot's current weapon, so the weapon guard in EquipAttachment always matches
    /// after the check succeeds.
    /// </summary>
    public bool TryEquipAttachment(byte loadoutIndex, LoadoutSlot slot, EntityType attachment)
    {
        if (!CanEquipAttachment(loadoutIndex, slot, attachment))
        {
            return false;
        }

        EquipAttachment(loadoutIndex, slot, attachment, _loadouts[loadoutIndex][slot].Item);
        return true;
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

    /// <summary>
    /// Returns the existing record and its index, or appends a new one and reports its position.
    /// </summary>
    internal ProfileWeaponInfo GetOrAddWeaponInfo(EntityType weapon, out int index)
    {
        var info = WeaponInfo(weapon, out index);
        return index < 0 ? AddWeaponInfo(weapon, out index) : info;
    }

    private readonly bool IsUnlockConditionMet(in ProfileWeaponInfo weaponStoreData, UnlockCondition condition)
    {
        // A record whose Weapon is Null never meets a condition, even one with RequiredLevel 0.
        return weaponStoreData.Weapon != EntityType.Null && weaponStoreData.Level >= condition.RequiredLevel;
    }

    /// <summary>
    /// Does not check for an existing record, so callers that must avoid duplicates go through
    /// GetOrAddWeaponInfo. New weapons start at level 1 with no items.
    /// </summary>
    internal ProfileWeaponInfo AddWeaponInfo(EntityType weapon, out int index)
    {
        var info = new ProfileWeaponInfo { Weapon = weapon, Level = 1, Items = new List<EntityType>() };
        _weapons ??= new List<ProfileWeaponInfo>();
        _weapons.Add(info);
        index = _weapons.Count - 1;
        return info;
    }

    public readonly bool IsItemEquipped(byte loadoutIndex, LoadoutSlot slot, EntityType item)
    {
        return _loadouts[loadoutIndex][slot].Item == item;
    }

    public bool TryUnlockCamoAttachment(EntityType camoReticle)
    {
        return false;
    }

    /// <summary>
    /// Weapons are owned when they have a record. Attachments are owned when any owned weapon
    /// passes HasItem for them. Every other kind reports false.
    /// </summary>
    public readonly bool IsEntityOwned(EntityType entity)
    {
        var arsenal = this;
        return entity.Kind == EntityType.Category.Weapon ? arsenal.IsWeaponOwned(entity)
            : entity.Kind == EntityType.Category.Attachment && (_weapons ?? new List<ProfileWeaponInfo>()).Any(weapon => arsenal.HasItem(weapon, entity));
    }

    public readonly ProfileWeaponInfo WeaponInfo(EntityType weapon)
    {
        return WeaponInfo(weapon, out _);
    }

    /// <summary>
    /// Ownership means only that a record exists; level and items are not considered.
    /// </summary>
    public bool IsWeaponOwned(EntityType weapon)
    {
        WeaponInfo(weapon, out var index);
        return index >= 0;
    }

    public readonly bool IsReticleEquipped(byte loadoutIndex, LoadoutSlot slot, EntityType reticle)
    {
        return false;
    }

    internal void UnequipLoadoutSlot(byte loadoutIndex, LoadoutSlot slot)
    {

    }
}
