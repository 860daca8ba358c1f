/*
 * Lists damage types; Unknown is 0, so a default value reads as Unknown.
 */
namespace Quadania
{
    public enum DamageType : int
    {
        Unknown,

        Melee,

        Shoot,

        Explosion,

        Impact,

        Bash,

        Fall,
        PoisonGas,
        Bleeding
    }
}
