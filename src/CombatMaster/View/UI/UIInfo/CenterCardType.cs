/*
 * Center card states; None is 0 and thus the default.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum CenterCardType
    {
        None,
        Equipped,
        New,
        Locked,
        Premium
    }
}
