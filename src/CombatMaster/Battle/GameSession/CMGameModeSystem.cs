/*
 * Last-player-standing mode with lives. Each player is their own team and is out after three
 * deaths, because the spawn check refuses anyone who has used them up. The round ends when at most
 * one player with lives remains among two or more, and that player's team wins. Each round-loop
 * tick copies the count of players with lives and the weapon box countdown into the networked
 * DataState.
 */
using System.Linq;
using CombatMaster.GDI;
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using UdpKit;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    public class CMGameModeSystem : BaseGameModeSystem<ICMGameModeDataState>
    {
        public const int Lives = 3;
        public const float WeaponBoxPeriod = 30f;

        /// <summary>
        /// Appends AliveCount and then NextWeaponBoxTime after the base fields; both ends must read
        /// and write in this order.
        /// </summary>
        public class DataState : GameModeState, ICMGameModeDataState
        {
            public int AliveCount { get; set; }
            public float NextWeaponBoxTime { get; set; }

            public override void Read(UdpPacket packet)
            {
                base.Read(packet);
                AliveCount = packet.ReadInt();
                NextWeaponBoxTime = packet.ReadFloat();
            }

            public override void Write(UdpPacket packet)
            {
                base.Write(packet);
                packet.WriteInt(AliveCount);
                packet.WriteFloat(NextWeaponBoxTime);
            }
        }

        public override ICMGameModeDataState State { get; } = new DataState();

        public CmMatchInfoExt MatchInfoExt => MatchInfo?.Extension as CmMatchInfoExt;

        private int PlayersWithLives => Players.Count(p => p.Deaths < Lives);

        protected override bool IsRoundOver => Players.Count > 1 && PlayersWithLives <= 1;

        /// <summary>
        /// Returns 0 for no winner, a value team ids never take since they start at 1.
        /// </summary>
        protected override int WinnerTeam => PlayersWithLives == 1 ? Players.First(p => p.Deaths < Lives).TeamId : 0;

        protected override void PreparePlayer(PlayerBaseInfo player)
        {
            base.PreparePlayer(player);
            player.TeamId = player.Id + 1;
        }

        protected override (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false) =>
            PoseOf(MapLevelDesign.Instance.ChooseSpawnPoint(0, EnemyPositions(player), usePriorityPoints));

        /// <summary>
        /// Adds the lives rule to the base checks; for example, Deaths 3 fails because 3 &lt; 3 is
        /// false.
        /// </summary>
        internal override bool CanSpawnEntity(BoltEntity entity, PlayerSpawnData spawnData, BoltHitboxType hitboxType,
            SpawnType spawnType, SpawnLocation location, SpawnOptions options) =>
            base.CanSpawnEntity(entity, spawnData, hitboxType, spawnType, location, options) && spawnData.Player.Deaths < Lives;

        protected override RoundPhase OnRoundLoop(bool enteringState)
        {
            State.AliveCount = PlayersWithLives;
            // Time left in the current 30 s period, counted down with the round; for example, 95 s
            // left gives 5.
            State.NextWeaponBoxTime = RoundTimeLeft % WeaponBoxPeriod;
            return base.OnRoundLoop(enteringState);
        }
    }
}
