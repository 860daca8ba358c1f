namespace CombatMaster.View.UI
{
    /// <summary>
    /// The web build's platform settings the HUD lays its buttons out by: whether the game started on a pad, and the
    /// aspect the platform's canvas converts the layout with
    /// </summary>
    public static class YandexGamesManager
    {
        public static bool InitialGamepadInputEnabled { get; set; }

        public static float AspectConverter { get; set; } = 1f;
    }
}
