/*
 * Two-team elimination with no respawns: team 1 counts as slayers and team 2 as demons, each
 * spawning at its own team's points. Each round-loop tick stores both alive counts in the
 * networked state, and the round ends once either count reaches zero. On entering the ending
 * phase, the counts become a win state whose numeric value doubles as the winning team id.
 */
using Photon.Bolt;
using UdpKit;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    public class DSGameModeSystem : BaseGameModeSystem<IDSGameModeDataState>
    {
        /// <summary>
        /// WinState travels as an int after the two counts, so its enum values must match on both
        /// ends.
        /// </summary>
        public class DataState : GameModeState, IDSGameModeDataState
        {
            public int SlayersAlive { get; set; }
            public int DemonsAlive { get; set; }
            public DsWinState WinState { get; set; }

            public override void Read(UdpPacket packet)
            {
                base.Read(packet);
                SlayersAlive = packet.ReadInt();
                DemonsAlive = packet.ReadInt();
                WinState = (DsWinState)packet.ReadInt();
            }

            public override void Write(UdpPacket packet)
            {
                base.Write(packet);
                packet.WriteInt(SlayersAlive);
                packet.WriteInt(DemonsAlive);
                packet.WriteInt((int)WinState);
            }
        }

        public override IDSGameModeDataState State { get; } = new DataState();

        /// <summary>
        /// Uses the counts stored by OnRoundLoop, not a fresh count of players.
        /// </summary>
        protected override bool IsRoundOver => State.SlayersAlive == 0 || State.DemonsAlive == 0;

        /// <summary>
        /// Slayers = 1 and Demons = 2 match team ids 1 and 2; Draw and None give 0.
        /// </summary>
        protected override int WinnerTeam => State.WinState is DsWinState.Slayers or DsWinState.Demons ? (int)State.WinState : 0;

        private void Awake()
        {
            ruleSet = new PlayerRuleSet { CanRespawn = false };
            // No respawns, and the round needs at least two players before it starts.
            cvars.MinPlayersToStart = 2;
        }

        protected override (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false) =>
            PoseOf(MapLevelDesign.Instance.ChooseSpawnPoint(player.TeamId, EnemyPositions(player), usePriorityPoints));

        protected override RoundPhase OnRoundLoop(bool enteringState)
        {
            State.SlayersAlive = AliveCount(1);
            State.DemonsAlive = AliveCount(2);
            return base.OnRoundLoop(enteringState);
        }

        protected override RoundPhase OnRoundEnding(bool enteringState)
        {
            // Decided once, on the first ending tick. For example, 0 demons and 2 slayers gives
            // Slayers; 0 and 0 gives Draw.
            if (enteringState)
                State.WinState = State.DemonsAlive == 0 && State.SlayersAlive > 0 ? DsWinState.Slayers
                    : State.SlayersAlive == 0 && State.DemonsAlive > 0 ? DsWinState.Demons : DsWinState.Draw;
            return base.OnRoundEnding(enteringState);
        }
    }
}
