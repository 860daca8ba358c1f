/*
 * Eight hand poses for holding weapons; Default is the zero value.
 */
namespace CombatMaster.GDI
{
    public enum WeaponHandPoseType
    {
        Default,
        Pistol,
        Rifle,
        Shotgun,
        Sniper,
        Heavy,
        Melee,
        Throw
    }
}
