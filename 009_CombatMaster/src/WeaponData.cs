using System.Collections.Generic;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;

/// <summary>
/// A weapon as a player carries it: its entity, and the attachments, camo and detail colour put on it
/// </summary>
public class WeaponData
{
    public EntityType Id;
    public List<EntityType> Attachments = new List<EntityType>();
    public bool IsNewWeapon, IsNewBlueprint;

    public WeaponInfo Info => GameBins.Entities?.Get<WeaponInfo>(Id);
    public WeaponCategory WeaponCategory => (WeaponCategory)Id.SubCategory;

    /// <summary>The attachment put in the slot, or none.</summary>
    public EntityType GetAttachment(AttachmentSlot slot) => Attachments.Find(a => a.Kind == EntityType.Category.Attachment && a.SubCategory == (byte)slot);
}
