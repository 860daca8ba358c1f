namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// How a finished match went for the local player's team
    /// </summary>
    public enum WinState
    {
        Draw,
        Victory,
        Defeat
    }
}
