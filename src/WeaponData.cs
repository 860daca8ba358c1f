/*
 * A weapon's id, attachments and newness flags. Info is null while GameBins.Entities is null.
 * GetAttachment returns the first attachment of category Attachment whose subcategory equals the
 * slot, or default(EntityType) when none matches.
 */
using System.Collections.Generic;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;

public class WeaponData
{
    public EntityType Id;
    public List<EntityType> Attachments = new List<EntityType>();
    public bool IsNewWeapon, IsNewBlueprint;

    public WeaponInfo Info => GameBins.Entities?.Get<WeaponInfo>(Id);
    public WeaponCategory WeaponCategory => (WeaponCategory)Id.SubCategory;

    public EntityType GetAttachment(AttachmentSlot slot) => Attachments.Find(a => a.Kind == EntityType.Category.Attachment && a.SubCategory == (byte)slot);
}
