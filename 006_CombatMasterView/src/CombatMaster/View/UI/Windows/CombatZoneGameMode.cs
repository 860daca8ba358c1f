namespace CombatMaster.View.UI.Windows
{
    /// <summary>The game modes of the combat zone menu, valued as the game mode they search.</summary>
    public enum CombatZoneGameMode
    {
        CombatMaster = Quadania.GameMode.CombatMaster,
        BattleRoyale = Quadania.GameMode.BattleRoyale,
        DemonSlayer = Quadania.GameMode.DemonSlayer
    }
}
