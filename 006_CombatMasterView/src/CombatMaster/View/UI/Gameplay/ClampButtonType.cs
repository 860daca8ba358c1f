namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// Where the touch HUD places a button it moves (beside the pick-up button, at the right edge…)
    /// </summary>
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
