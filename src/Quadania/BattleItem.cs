/*
 * Lists nine battle items as ints, from ArmorPlate at 0 to AdrenalineShot at 8.
 */
namespace Quadania
{
    public enum BattleItem : int
    {
        ArmorPlate,

        GasMask,

        SelfRevive,

        LoadoutDrop,

        Minigun,

        Atomic,

        AmmoKit,

        SyringeAntidote,
        AdrenalineShot
    }
}
