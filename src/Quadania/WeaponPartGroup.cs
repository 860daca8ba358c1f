/*
 * Lists ten weapon part groups stored in a byte, from Base at 0 to Perk at 9.
 */
namespace Quadania
{
    public enum WeaponPartGroup : byte
    {
        Base,

        Muzzle,

        Laser,

        Optic,

        Stock,

        Grip,

        Magazine,

        Underbarrel,

        Barrel,

        Perk
    }
}
