/*
 * Value type that declares no fields.
 */
namespace CombatMaster.GDI
{
    public struct LoadoutEquipment
    {
    }
}
