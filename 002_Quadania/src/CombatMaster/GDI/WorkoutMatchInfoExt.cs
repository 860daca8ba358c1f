using System;

namespace CombatMaster.GDI
{
    public enum WorkoutGameMode
    {
        Free,
        Race
    }

    /// <summary>
    /// Workout: the kind of workout its matches are; while one runs, the round as its view shows it (the times, the
    /// targets destroyed), and a reset of the round the player ordered.
    /// </summary>
    [Serializable]
    public class WorkoutMatchInfoExt : MatchInfoExt
    {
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
