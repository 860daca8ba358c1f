/*
 * Carries one byte field, UnlockedAtWeaponLevel, so values range from 0 to 255.
 */
namespace CombatMaster.View.UI
{
    public struct DetailColorCategoryParameters
    {
        public byte UnlockedAtWeaponLevel;
    }
}
