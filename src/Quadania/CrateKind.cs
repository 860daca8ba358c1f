/*
 * Lists three crate kinds, numbered 0 to 2 in declaration order.
 */
namespace Quadania
{
    public enum CrateKind : int
    {
        GoldSouvenirs,

        Halloween,
        WeaponBox
    }
}
