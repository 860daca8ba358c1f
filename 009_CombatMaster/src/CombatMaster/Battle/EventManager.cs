using System;
using CombatMaster.Battle.GameSession;

namespace CombatMaster.Battle
{
    /// <summary>
    /// The battle's events for the views: a battle started (a game mode's logic started on this peer)
    /// </summary>
    public static class EventManager
    {
        public static event Action<Game, BattleDescriptor> BattleStart;

        static EventManager() => BaseGameModeSystem.Started += system => BattleStart?.Invoke(new Game(system), new BattleDescriptor(system));
    }
}
