/*
 * Reads and edits the local player's arsenal for the weapon in preview. Loadout finds the loadout
 * that holds that weapon in its slot, and Attachments reads that slot's attachment list. The
 * detail color methods look up, check and equip detail color attachments through GameBins entity
 * lookups.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using CombatMaster.View;
using CombatMaster.View.UI.Commands;

namespace CombatMaster.Master
{
    public static class User
    {
        public static EntityType Weapon => PreviewWeaponOpener.Target;

        public static byte Loadout
        {
            get
            {
                var arsenal = Player.Profile.Arsenal;
                var slot = GameBins.Entities.Get<WeaponInfo>(Weapon).LoadoutSlotType;
                // Tries the favorite loadout first, then 0, 1 and 2, and falls back to the
                // favorite when none has the weapon equipped.
                return new[] { arsenal.FavoriteLoadoutIndex, (byte)0, (byte)1, (byte)2 }.FirstOrDefault(index => arsenal.IsItemEquipped(index, slot, Weapon), arsenal.FavoriteLoadoutIndex);
            }
        }

        public static List<EntityType> Attachments
        {
            get
            {
                var item = Player.Profile.Arsenal.Loadouts[Loadout][GameBins.Entities.Get<WeaponInfo>(Weapon).LoadoutSlotType];
                // Returns a new empty list when the slot holds another weapon or has no attachment
                // list.
                return item.Item == Weapon ? item.Attachments ?? new List<EntityType>() : new List<EntityType>();
            }
        }

        public static bool HasUnlocked(DetailColorAttachmentInfo info) => Player.Profile.Arsenal.HasItem(Weapon, info.Type);

        /// <summary>
        /// Needs a non-null info whose unlock type differs from NoneDetailColorUnlockType.
        /// </summary>
        public static bool IsUpgradePossible(DetailColorAttachmentInfo info) => info != null && info.UnlockType != DetailColorAttachmentInfo.NoneDetailColorUnlockType;

        /// <summary>
        /// A null info, meaning no detail color, counts as available.
        /// </summary>
        public static bool IsAvailableDetailColor(DetailColorAttachmentInfo info) => info == null || HasUnlocked(info);

        public static DetailColorAttachmentInfo GetDetailColor(EntityType weapon) =>
            Attachments.Select(GameBins.Entities.Get<DetailColorAttachmentInfo>).FirstOrDefault(info => info != null);

        public static void EquipDetailColor(EntityType weapon, DetailColorAttachmentInfo info)
        {
            var attachments = Attachments;
            // Removes the detail color entries from the list that Attachments returned; with a
            // null info, nothing is equipped afterwards.
            attachments.RemoveAll(attachment => GameBins.Entities.Get<DetailColorAttachmentInfo>(attachment) != null);
            if (info != null) Player.Profile.Arsenal.EquipAttachment(Loadout, GameBins.Entities.Get<WeaponInfo>(Weapon).LoadoutSlotType, info.Type, Weapon);
        }
    }
}
