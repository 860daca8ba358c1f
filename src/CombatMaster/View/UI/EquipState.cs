/*
 * Two values, None as 0 and Equipped as 1, returned by CommonUtils.GetEquipState.
 */
namespace CombatMaster.View.UI
{
    public enum EquipState
    {
        None,
        Equipped
    }
}
