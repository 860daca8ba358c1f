namespace CombatMaster.View.UI
{
    /// <summary>
    /// The safe area the HUD's layout applied last: the buttons' inset from the right edge, the bottom inset, and
    /// whether the screen was portrait then
    /// </summary>
    public static class SafeAreaController
    {
        public static float SafeAreaButtonsOffset { get; set; }

        public static float Bottom { get; set; }

        public static bool CachedIsPortrait { get; set; }
    }
}
