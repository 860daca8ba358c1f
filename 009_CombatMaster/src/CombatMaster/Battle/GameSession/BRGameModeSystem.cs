using System.Linq;
using CombatMaster.GDI;
using Photon.Bolt;
using UdpKit;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// Battle royale: players drop from the sky, go down before they die and do not come back; the last one standing
    /// wins
    /// </summary>
    public class BRGameModeSystem : BaseGameModeSystem<IBRGameModeDataState>
    {
        public class DataState : GameModeState, IBRGameModeDataState
        {
            public int Survivors { get; set; }
            public int PlayersInHelicopter { get; set; }

            public override void Read(UdpPacket packet)
            {
                base.Read(packet);
                Survivors = packet.ReadInt();
                PlayersInHelicopter = packet.ReadInt();
            }

            public override void Write(UdpPacket packet)
            {
                base.Write(packet);
                packet.WriteInt(Survivors);
                packet.WriteInt(PlayersInHelicopter);
            }
        }

        public override IBRGameModeDataState State { get; } = new DataState();

        public BRMatchInfoExt MatchInfoExt => MatchInfo?.Extension as BRMatchInfoExt;

        /// <summary>The safe zone now, and the one it closes to next: one zone of the match's list per zone time.</summary>
        public BRZoneData CurrentZone => Zone(0);
        public BRZoneData NextZone => Zone(1);

        private BRZoneData Zone(int ahead)
        {
            var ext = MatchInfoExt;
            if (ext == null || ext.Zones.Count == 0)
                return default;
            return ext.Zones[Mathf.Min(ext.Zones.Count - 1, (int)((RoundDuration - RoundTimeLeft) / ext.ZoneTime) + ahead)];
        }

        private int Survivors => Players.Count(p => p.Root != null && !p.Root.IsDead);

        protected override bool IsRoundOver => Players.Count > 1 && Survivors <= 1;

        protected override int WinnerTeam => Survivors == 1 ? Players.First(p => !p.Root.IsDead).TeamId : 0;

        private void Awake()
        {
            ruleSet = new PlayerRuleSet { CanBeDowned = true, CanRespawn = false };
        }

        protected override void PreparePlayer(PlayerBaseInfo player)
        {
            base.PreparePlayer(player);
            player.TeamId = player.Id + 1;
        }

        protected override (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false) =>
            MapLevelDesign.Instance.BRMapLevelDesign.GetSkySpawnPosition();

        protected override RoundPhase OnRoundLoop(bool enteringState)
        {
            State.Survivors = Survivors;
            State.PlayersInHelicopter = Players.Count(p => !p.IsSpawned && !p.Root.IsDead);
            return base.OnRoundLoop(enteringState);
        }
    }
}
