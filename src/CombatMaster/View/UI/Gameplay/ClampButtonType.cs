/*
 * Lists twelve named values numbered from zero in declaration order, Center first.
 */
namespace CombatMaster.View.UI.Gameplay
{
    public enum ClampButtonType
    {
        Center,
        RightRect,
        PositionRightRect,
        PositionAltRightRect,
        Left,
        CenterRight,
        CenterLeft,
        AltCenterLeft,
        AltCenter,
        AltBottomLeft,
        AltBottom,
        CenterBottom
    }
}
