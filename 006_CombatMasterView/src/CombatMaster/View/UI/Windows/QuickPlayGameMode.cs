namespace CombatMaster.View.UI.Windows
{
    /// <summary>The game modes quick play offers, valued as the game mode they search.</summary>
    public enum QuickPlayGameMode
    {
        TeamDeathMatch = Quadania.GameMode.TeamDeathMatch,
        DeathMatch = Quadania.GameMode.DeathMatch,
        ArmsRace = Quadania.GameMode.ArmsRace,
        SearchAndDestroy = Quadania.GameMode.SearchAndDestroy
    }
}
