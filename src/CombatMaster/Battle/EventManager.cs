/*
 * Relays each BaseGameModeSystem.Started event as BattleStart, wrapping the started system in a
 * new Game and a new BattleDescriptor.
 */
using System;
using CombatMaster.Battle.GameSession;

namespace CombatMaster.Battle
{
    public static class EventManager
    {
        public static event Action<Game, BattleDescriptor> BattleStart;

        /// <summary>
        /// The subscription is made in the static constructor, so it only exists once EventManager
        /// has been touched.
        /// </summary>
        static EventManager() => BaseGameModeSystem.Started += system => BattleStart?.Invoke(new Game(system), new BattleDescriptor(system));
    }
}
