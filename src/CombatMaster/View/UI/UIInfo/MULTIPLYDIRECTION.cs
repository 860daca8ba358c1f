/*
 * Four multiply directions; Vertical is 0 and the default.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum MULTIPLYDIRECTION
    {
        Vertical,
        Horizontal,
        DiagonalLeftToRight,
        DiagonalRightToLeft
    }
}
