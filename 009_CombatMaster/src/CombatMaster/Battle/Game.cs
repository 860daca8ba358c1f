using CombatMaster.Battle.GameSession;

namespace CombatMaster.Battle
{
    /// <summary>
    /// The match this peer plays, through its game mode: the player this peer controls
    /// </summary>
    public class Game
    {
        private readonly BaseGameModeSystem _system;

        public Game(BaseGameModeSystem system) => _system = system;

        public PlayerBaseInfo GetPlayer() => _system.Players.Find(player => player.IsLocal);
    }
}
