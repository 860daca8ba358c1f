/*
 * Gives access to the game mode system and its local player, null when no system is set or no
 * player is local.
 */
using CombatMaster.Battle.GameSession;

namespace CombatMaster.View.UI.Gameplay
{
    public class GameModeContext
    {
        public BaseGameModeSystem GameModeSystem;

        public PlayerBaseInfo LocalPlayer => GameModeSystem != null ? GameModeSystem.Players.Find(player => player.IsLocal) : null;
    }
}
