/*
 * Builds challenge display data for a camo on the weapon in preview, User.Weapon. The target comes
 * from the camo's GameBins entry, and the current value is the player's level on that weapon. The
 * text and percent methods combine these two numbers.
 */
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using CombatMaster.Master;
using CombatMaster.View;

namespace CombatMaster.ExData
{
    public static class ChallengeUtils
    {
        private static CamoAttachmentInfo Camo(EntityType camo) => GameBins.Entities.Get<CamoAttachmentInfo>(camo);

        /// <summary>
        /// Shown only for camos that have an unlock type and that the player does not yet own on
        /// this weapon.
        /// </summary>
        public static bool IsShowInfo(EntityType camo) => Camo(camo).UnlockType != CamoAttachmentInfo.EmptyCamoUnlockType && !Player.Profile.Arsenal.HasItem(User.Weapon, camo);

        public static string GetDesc(EntityType camo) => $"{Camo(camo).UnlockType} {GetTargetValue(camo)}";

        public static uint GetCurrentValue(EntityType camo) => Player.Profile.Arsenal.WeaponInfo(User.Weapon).Level;

        public static uint GetTargetValue(EntityType camo) => Camo(camo).TargetValue;

        public static string GetValueText(EntityType camo) => $"{GetCurrentValue(camo)}/{GetTargetValue(camo)}";

        /// <summary>
        /// A zero target gives 1. For example, level 3 of target 10 gives 0.3, and level 12 of 10
        /// is capped at 1.
        /// </summary>
        public static float GetPercent(EntityType camo) => GetTargetValue(camo) == 0 ? 1f : System.Math.Min(1f, (float)GetCurrentValue(camo) / GetTargetValue(camo));
    }
}
