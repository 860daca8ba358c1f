using CombatMaster.Battle.GameSession;
using UnityEngine;

namespace CombatMaster
{
    /// <summary>
    /// A gulag duel: two dead players fight for their way back into the match; after its time, an overtime
    /// </summary>
    public class GulagDuel
    {
        public PlayerBaseInfo PlayerA;
        public PlayerBaseInfo PlayerB;
        public float EndTime;
        public float OvertimeDuration;

        public bool IsOvertime => Time.time >= EndTime;
    }
}
