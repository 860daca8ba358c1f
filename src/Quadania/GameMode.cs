/*
 * Game modes are one-bit flags combined with OR, so one mask can hold several modes, and Nothing
 * is 0.
 */
using System;

namespace Quadania
{
    [Flags]
    public enum GameMode : int
    {
        Nothing = 0,

        TeamDeathMatch = 1 << 0,

        Workout = 1 << 1,

        CombatMaster = 1 << 2,

        DeathMatch = 1 << 3,

        BattleRoyale = 1 << 4,

        ArmsRace = 1 << 5,

        SearchAndDestroy = 1 << 6,

        DemonSlayer = 1 << 7,

        /// <summary>
        /// int.MinValue is the sign bit alone, 1 &lt;&lt; 31, separate from every other flag.
        /// </summary>
        LobbyRange = int.MinValue
    }
}
