/*
 * Camo helpers: blank string checks, treating N or Null as no camo, finding the user's equipped
 * camo attachment and deriving equip state.
 */
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using CombatMaster.Master;

namespace CombatMaster.View.UI.Common
{
    public static class CommonUtils
    {
        public static bool IsEmptyOrWhiteSpace(this string text) => string.IsNullOrWhiteSpace(text);

        public static bool IsNoneCamoType(EntityType camo) => camo == EntityType.N || camo == EntityType.Null;

        /// <summary>
        /// Returns the first user attachment that has CamoAttachmentInfo, mapping a Null result to
        /// N; FirstOrDefault gives the enum default when none matches.
        /// </summary>
        public static EntityType GetEquippedCamoAttachmentInfoEntityType(bool isCompletionist) =>
            User.Attachments.FirstOrDefault(attachment => GameBins.Entities.Get<CamoAttachmentInfo>(attachment) != null) is var camo && camo != EntityType.Null ? camo : EntityType.N;

        public static EntityType GetEquippedCamoAttachment() => GetEquippedCamoAttachmentInfoEntityType(false);

        public static EquipState GetEquipState(EntityType camo, EntityType equipped, out bool isSelectedInCategory)
        {
            // Equipped only when both types are equal; the out flag carries the same result.
            isSelectedInCategory = camo == equipped;
            return isSelectedInCategory ? EquipState.Equipped : EquipState.None;
        }
    }
}
