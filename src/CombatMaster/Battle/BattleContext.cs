/*
 * Holds a reference to a game mode system in one public field.
 */
namespace CombatMaster.Battle
{
    public class BattleContext
    {
        public GameSession.BaseGameModeSystem GameMode;
    }
}
