using CombatMaster.Battle.GameSession;

namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// The match a game-mode view shows: the mode's system on this peer and the local player's place in it
    /// </summary>
    public class GameModeContext
    {
        public BaseGameModeSystem GameModeSystem;

        public PlayerBaseInfo LocalPlayer => GameModeSystem != null ? GameModeSystem.Players.Find(player => player.IsLocal) : null;
    }
}
