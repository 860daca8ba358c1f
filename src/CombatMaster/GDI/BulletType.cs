/*
 * Five bullet kinds; Light is the zero default value.
 */
namespace CombatMaster.GDI
{
    public enum BulletType
    {
        Light,
        Heavy,
        Shotgun,
        Sniper,
        Explosive
    }
}
