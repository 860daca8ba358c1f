/*
 * Workout match settings: a Free or Race mode, a mutable round visual state, and a reset request
 * flag that OrderResetRound sets.
 */
using System;

namespace CombatMaster.GDI
{
    public enum WorkoutGameMode
    {
        Free,
        Race
    }

    [Serializable]
    public class WorkoutMatchInfoExt : MatchInfoExt
    {
        /// <summary>
        /// Plain mutable holder of round timing and progress, created together with its match info.
        /// </summary>
        public class RoundVisualState
        {
            public float LastTime;
            public float BestTime;
            public float TimeInRound;
            public float TargetsDestroyedPercent;
            public bool RoundIsRecording;
        }

        public WorkoutGameMode Mode;

        public RoundVisualState VisualState { get; } = new RoundVisualState();

        public bool IsResetRoundOrdered { get; set; }

        public void OrderResetRound() => IsResetRoundOrdered = true;
    }
}
