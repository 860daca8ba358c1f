/*
 * Lists text style choices, with None as the zero default.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum TextStyleType
    {
        None,
        Header,
        Body
    }
}
