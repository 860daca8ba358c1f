using CombatMaster.Battle.GameSession;

namespace CombatMaster.Battle
{
    /// <summary>
    /// The battle that started: its game mode
    /// </summary>
    public class BattleDescriptor
    {
        public BattleDescriptor(BaseGameModeSystem gameModeSystem) => GameModeSystem = gameModeSystem;

        public BaseGameModeSystem GameModeSystem { get; }
    }
}
