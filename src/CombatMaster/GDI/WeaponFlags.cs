/*
 * Bit flags for weapon traits, one bit each with values from 1 to 64, combined with bitwise OR.
 */
namespace CombatMaster.GDI
{
    [System.Flags]
    public enum WeaponFlags
    {
        None = 0,
        IsSecret = 1 << 0,
        IsComingSoon = 1 << 1,
        IsLockEquip = 1 << 2,
        IsForceEquip = 1 << 3,
        IsHaveFoldedSights = 1 << 4,
        IsCorrectAdsXPos = 1 << 5,
        IsFixedAdsZPos = 1 << 6
    }
}
