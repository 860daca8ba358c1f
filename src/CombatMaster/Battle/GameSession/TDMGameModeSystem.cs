/*
 * Team deathmatch mode. It counts kills per team in a state object that travels in network
 * packets. The round ends once either team reaches the configured score limit, and the leading
 * team wins. Kills are tallied in the base class's death callback, which skips team kills and
 * killers it cannot resolve.
 */
using System;
using CombatMaster.Battle.Gameplay.Player;
using Photon.Bolt;
using UdpKit;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    public class TDMGameModeSystem : BaseGameModeSystem<ITDMGameModeDataState>
    {
        public class DataState : GameModeState, ITDMGameModeDataState
        {
            public int BlueTeamKills { get; set; }
            public int RedTeamKills { get; set; }

            /// <summary>
            /// Fields must be read in the same order Write emits them: base fields first, then blue
            /// kills, then red kills. Any mismatch shifts every value that follows.
            /// </summary>
            public override void Read(UdpPacket packet)
            {
                base.Read(packet);
                BlueTeamKills = packet.ReadInt();
                RedTeamKills = packet.ReadInt();
            }

            public override void Write(UdpPacket packet)
            {
                base.Write(packet);
                packet.WriteInt(BlueTeamKills);
                packet.WriteInt(RedTeamKills);
            }
        }

        public override ITDMGameModeDataState State { get; } = new DataState();

        protected override bool IsRoundOver => Math.Max(State.BlueTeamKills, State.RedTeamKills) >= cvars.ScoreLimit;

        /// <summary>
        /// Gives 0 on a tie, 1 when blue leads and 2 when red leads; for example, 40 to 38 gives 1.
        /// </summary>
        protected override int WinnerTeam => State.BlueTeamKills == State.RedTeamKills ? 0 : State.BlueTeamKills > State.RedTeamKills ? 1 : 2;

        protected override (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false) =>
            PoseOf(MapLevelDesign.Instance.ChooseSpawnPoint(player.TeamId, EnemyPositions(player), usePriorityPoints));

        protected override void OnPlayerDied(PlayerRoot victim, BoltEntity attacker)
        {
            base.OnPlayerDied(victim, attacker);
            var killer = FindPlayer(attacker);
            if (killer == null || killer.TeamId == victim.Info.TeamId)
                return;
            // Team 1 counts as blue, and any other team id that differs from the victim's is
            // credited to red.
            if (killer.TeamId == 1)
                State.BlueTeamKills++;
            else
                State.RedTeamKills++;
        }
    }
}
