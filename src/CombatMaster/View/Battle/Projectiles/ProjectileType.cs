/*
 * Projectile kinds Bullet, Grenade and Rocket; Bullet is the zero default.
 */
namespace CombatMaster.View.Battle.Projectiles
{
    public enum ProjectileType
    {
        Bullet,
        Grenade,
        Rocket
    }
}
