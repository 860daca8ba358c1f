/*
 * Lists image style choices, with None as the zero default.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum ImageStyleType
    {
        None,
        Background,
        Panel,
        Accent
    }
}
