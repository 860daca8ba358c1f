/*
 * Holds both duel players, the end time and the overtime length; IsOvertime becomes true once
 * Time.time reaches EndTime.
 */
using CombatMaster.Battle.GameSession;
using UnityEngine;

namespace CombatMaster
{
    public class GulagDuel
    {
        public PlayerBaseInfo PlayerA;
        public PlayerBaseInfo PlayerB;
        public float EndTime;
        public float OvertimeDuration;

        public bool IsOvertime => Time.time >= EndTime;
    }
}
