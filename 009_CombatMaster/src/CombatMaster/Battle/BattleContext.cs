namespace CombatMaster.Battle
{
    /// <summary>
    /// What a battle object belongs to: the running game mode
    /// </summary>
    public class BattleContext
    {
        public GameSession.BaseGameModeSystem GameMode;
    }
}
