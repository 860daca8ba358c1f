/*
 * Lists weapon classes; None is 0 and is the default, and the classes run from 1 to 5.
 */
namespace Quadania
{
    public enum WeaponClass : int
    {
        None,

        Pistol,

        AssaultRifle,

        SniperRifle,

        Shotgun,

        Projectile
    }
}
