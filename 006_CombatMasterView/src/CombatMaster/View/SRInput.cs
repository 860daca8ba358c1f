namespace CombatMaster.View
{
    /// <summary>Input switches the debug options set.</summary>
    public static class SRInput
    {
        /// <summary>The battle camera follows the player from behind (third person).</summary>
        public static bool EnableTpsMode { get; set; }
    }
}
