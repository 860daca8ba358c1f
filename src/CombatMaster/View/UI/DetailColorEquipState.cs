/*
 * Byte-backed enum with None as 0 and Equipped as 1.
 */
namespace CombatMaster.View.UI
{
    public enum DetailColorEquipState : byte
    {
        None,
        Equipped
    }
}
