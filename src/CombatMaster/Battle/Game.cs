/*
 * Thin view over a game mode system. GetPlayer returns the first player with no connection, which
 * is the local player, or null if none matches.
 */
using CombatMaster.Battle.GameSession;

namespace CombatMaster.Battle
{
    public class Game
    {
        private readonly BaseGameModeSystem _system;

        public Game(BaseGameModeSystem system) => _system = system;

        public PlayerBaseInfo GetPlayer() => _system.Players.Find(player => player.IsLocal);
    }
}
