/*
 * Read-only wrapper around a game mode system; EventManager builds one each time a system's
 * Started event fires.
 */
using CombatMaster.Battle.GameSession;

namespace CombatMaster.Battle
{
    public class BattleDescriptor
    {
        public BattleDescriptor(BaseGameModeSystem gameModeSystem) => GameModeSystem = gameModeSystem;

        public BaseGameModeSystem GameModeSystem { get; }
    }
}
