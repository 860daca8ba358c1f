/*
 * Message screen kinds; Prepare is 0 and the default value.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum MessageUIType
    {
        Prepare,
        NoConnection,
        Load,
        ConfirmCellularData
    }
}
