/*
 * Holds three static values that any code can read or set.
 */
namespace CombatMaster.View.UI
{
    public static class SafeAreaController
    {
        public static float SafeAreaButtonsOffset { get; set; }

        public static float Bottom { get; set; }

        public static bool CachedIsPortrait { get; set; }
    }
}
