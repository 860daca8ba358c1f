/*
 * Queues players and pairs the first two into a duel whenever no duel is running. Enter adds a
 * player and tries to start a duel. EndDuel clears the current duel, raises its end events, and
 * then starts the next pair from the queue.
 */
using System;
using System.Collections.Generic;
using CombatMaster.Battle.GameSession;
using UnityEngine;

namespace CombatMaster
{
    public class GulagService
    {
        public float DuelDuration = 30f;
        public float OvertimeDuration = 10f;
        public readonly List<PlayerBaseInfo> Queue = new();
        public GulagDuel CurrentDuel;

        public event Action<GulagDuel> DuelStarted, DuelEnded, PlayerEntered, PlayerLeft;

        public void Enter(PlayerBaseInfo player)
        {
            Queue.Add(player);
            // PlayerEntered receives the current duel, which is null when no duel is running.
            PlayerEntered?.Invoke(CurrentDuel);
            StartNextDuel();
        }

        public void EndDuel()
        {
            // The duel is read before CurrentDuel is cleared, so both end events receive the
            // finished duel.
            var duel = CurrentDuel;
            CurrentDuel = null;
            DuelEnded?.Invoke(duel);
            PlayerLeft?.Invoke(duel);
            StartNextDuel();
        }

        private void StartNextDuel()
        {
            // For example, three queued players and no running duel start A against B, and C waits
            // for the next duel.
            if (CurrentDuel != null || Queue.Count < 2)
                return;
            // The end time is Time.time plus DuelDuration, read when the duel starts.
            CurrentDuel = new GulagDuel { PlayerA = Queue[0], PlayerB = Queue[1], EndTime = Time.time + DuelDuration, OvertimeDuration = OvertimeDuration };
            Queue.RemoveRange(0, 2);
            DuelStarted?.Invoke(CurrentDuel);
        }
    }
}
