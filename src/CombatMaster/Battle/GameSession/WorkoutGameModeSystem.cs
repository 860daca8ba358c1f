/*
 * Solo timed practice mode. On each round-loop call it stores the elapsed round time in the
 * networked state. It also copies that time to the match extension's visual state, along with the
 * percentage of target views that are no longer alive. When a reset has been ordered, it records
 * the last and best times, revives every target and sends the round back to its starting state
 * instead of running the base loop.
 */
using System.Linq;
using CombatMaster.GDI;
using Photon.Bolt;
using UdpKit;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    public class WorkoutGameModeSystem : BaseGameModeSystem<IWorkoutGameModeState>
    {
        public class DataState : GameModeState, IWorkoutGameModeState
        {
            public float TimeInRound { get; set; }

            public override void Read(UdpPacket packet)
            {
                base.Read(packet);
                TimeInRound = packet.ReadFloat();
            }

            public override void Write(UdpPacket packet)
            {
                base.Write(packet);
                packet.WriteFloat(TimeInRound);
            }
        }

        public override IWorkoutGameModeState State { get; } = new DataState();

        public WorkoutMatchInfoExt MatchInfoExt => MatchInfo?.Extension as WorkoutMatchInfoExt;

        protected override (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false) =>
            PoseOf(MapLevelDesign.ChooseSpawnPoint(MapLevelDesign.Instance.WorkoutSpawnPoints, EnemyPositions(player), usePriorityPoints));

        protected override RoundPhase OnRoundLoop(bool enteringState)
        {
            // Elapsed time is derived from the time left: a 60 s round with 45 s left gives 15.
            State.TimeInRound = RoundDuration - RoundTimeLeft;
            var round = MatchInfoExt?.VisualState;
            if (round != null && enteringState)
                MatchInfoExt.IsResetRoundOrdered = false; // a reset ordered in the warm-up has no run to end
            if (round != null)
            {
                round.TimeInRound = State.TimeInRound;
                round.RoundIsRecording = true;
            }
            // This searches the whole scene on every call, so the percentage covers every active
            // target view in it.
            var targets = FindObjectsOfType<View.UI.ViewModels.AimLabTargetView>();
            // The length check avoids dividing by zero; with 10 targets and 3 down, the value is
            // 30.
            if (round != null && targets.Length > 0)
                round.TargetsDestroyedPercent = 100f * targets.Count(target => !target.IsAlive) / targets.Length;
            if (round != null && MatchInfoExt.IsResetRoundOrdered)
            {
                // the run so far ends: its time is the last one, the best one if shorter, and the round starts over
                MatchInfoExt.IsResetRoundOrdered = false;
                round.LastTime = round.TimeInRound;
                round.RoundIsRecording = false;
                // A BestTime of 0 means there is no earlier run, so the first run sets it
                // directly; later runs keep the smaller time, so 12 after 15 gives 12.
                round.BestTime = round.BestTime > 0f ? Mathf.Min(round.BestTime, round.LastTime) : round.LastTime;
                foreach (var target in targets)
                    target.IsAlive = true; // the new run starts with every target up
                round.TargetsDestroyedPercent = 0f;
                GoTo(RoundState.Starting);
                // Returning here skips base.OnRoundLoop for this call.
                return RoundPhase.Prepare;
            }
            return base.OnRoundLoop(enteringState);
        }
    }
}
