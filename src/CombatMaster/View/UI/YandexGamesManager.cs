/*
 * Process-wide settings: a flag for initial gamepad input and an aspect converter that defaults to
 * 1.
 */
namespace CombatMaster.View.UI
{
    public static class YandexGamesManager
    {
        public static bool InitialGamepadInputEnabled { get; set; }

        public static float AspectConverter { get; set; } = 1f;
    }
}
