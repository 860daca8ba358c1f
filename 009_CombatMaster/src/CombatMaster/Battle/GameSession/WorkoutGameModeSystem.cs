using Photon.Bolt;
using UdpKit;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// Workout: a player trains alone on the map's workout spawn points against the clock
    /// </summary>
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

        protected override (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false) =>
            PoseOf(MapLevelDesign.ChooseSpawnPoint(MapLevelDesign.Instance.WorkoutSpawnPoints, EnemyPositions(player), usePriorityPoints));

        protected override RoundPhase OnRoundLoop(bool enteringState)
        {
            State.TimeInRound = RoundDuration - RoundTimeLeft;
            return base.OnRoundLoop(enteringState);
        }
    }
}
