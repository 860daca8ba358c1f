/*
 * A point in game time, held as seconds read from Unity's Time.time. It can be compared and
 * shifted by a float. For example, Now + 5 taken at time 10 gives 15.
 */
using System;
using UnityEngine;

namespace CombatMaster.Battle
{
    public readonly struct BattleTime : IComparable<BattleTime>
    {
        public readonly float Seconds;

        public BattleTime(float seconds) => Seconds = seconds;

        public static BattleTime Now => new(Time.time);

        public static BattleTime operator +(BattleTime time, float seconds) => new(time.Seconds + seconds);

        public int CompareTo(BattleTime other) => Seconds.CompareTo(other.Seconds);
    }
}
