/*
 * Battle royale rules. Each player is their own team, spawns at the map's sky position, can be
 * downed and does not respawn; the round is won by the last survivor. A player who dies is sent
 * once, after RespawnDelay, to a gulag wait point and queued in the GulagService, provided the map
 * has wait points. When the service starts a duel, both duelists are placed at battle points, and
 * the loser's death respawns the winner. Each round-loop tick publishes survivor and helicopter
 * counts to the networked DataState and ends duels that run past their time and overtime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using Cysharp.Threading.Tasks;
using Photon.Bolt;
using UdpKit;
using UnityEngine;

namespace CombatMaster.Battle.GameSession
{
    public class BRGameModeSystem : BaseGameModeSystem<IBRGameModeDataState>
    {
        /// <summary>
        /// Appends Survivors and then PlayersInHelicopter after the base fields; Read and Write
        /// must keep this order.
        /// </summary>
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

        /// <summary>
        /// Null when there is no match info or its extension is not a BRMatchInfoExt; zone lookups
        /// then return default.
        /// </summary>
        public BRMatchInfoExt MatchInfoExt => MatchInfo?.Extension as BRMatchInfoExt;

        public readonly GulagService Gulag = new();

        /// <summary>
        /// Players who have already had their gulag trip; Add returning false blocks a second one.
        /// </summary>
        private readonly HashSet<PlayerBaseInfo> _sentToGulag = new();

        public BRZoneData CurrentZone => Zone(0);
        public BRZoneData NextZone => Zone(1);

        /// <summary>
        /// Index is elapsed round time divided by ZoneTime, truncated, plus ahead, then clamped to
        /// the last zone. For example, 95 s elapsed with ZoneTime 30 and ahead 1 gives 3 + 1 = 4,
        /// which clamps to 2 when there are three zones.
        /// </summary>
        private BRZoneData Zone(int ahead)
        {
            var ext = MatchInfoExt;
            if (ext == null || ext.Zones.Count == 0)
                return default;
            return ext.Zones[Mathf.Min(ext.Zones.Count - 1, (int)((RoundDuration - RoundTimeLeft) / ext.ZoneTime) + ahead)];
        }

        private bool IsInDuel(PlayerBaseInfo player) => Gulag.CurrentDuel != null && (Gulag.CurrentDuel.PlayerA == player || Gulag.CurrentDuel.PlayerB == player);

        /// <summary>
        /// Players queued for or fighting in the gulag don't count, so they neither keep the round
        /// going nor win it.
        /// </summary>
        private bool IsSurvivor(PlayerBaseInfo player) => player.Root != null && !player.Root.IsDead && !Gulag.Queue.Contains(player) && !IsInDuel(player);

        private int Survivors => Players.Count(IsSurvivor);

        /// <summary>
        /// Needs at least two players, so a match with one player does not end at once.
        /// </summary>
        protected override bool IsRoundOver => Players.Count > 1 && Survivors <= 1;

        /// <summary>
        /// The single survivor's team wins; 0 means no winner, a value team ids never take here.
        /// </summary>
        protected override int WinnerTeam => Survivors == 1 ? Players.First(IsSurvivor).TeamId : 0;

        private void Awake()
        {
            // Downed state is enabled and normal respawn is off, so players only come back through
            // the gulag code in this class.
            ruleSet = new PlayerRuleSet { CanBeDowned = true, CanRespawn = false };
            Gulag.DuelStarted += OnGulagDuelStarted;
        }

        protected override void OnPlayerDied(PlayerRoot victim, BoltEntity attacker)
        {
            base.OnPlayerDied(victim, attacker);
            var duel = Gulag.CurrentDuel;
            // The duel is captured first so the winner can still be found after EndDuel. When a
            // duelist dies, the other duelist re-enters the match through SpawnPlayer at their
            // list index. Any other death goes to the gulag, but only if the map has wait points
            // and the player was not sent before.
            if (IsInDuel(victim.Info))
            {
                var winner = duel.PlayerA == victim.Info ? duel.PlayerB : duel.PlayerA;
                Gulag.EndDuel();
                SpawnPlayer(winner.Root, Players.IndexOf(winner));
            }
            else if (MapLevelDesign.Instance.BRMapLevelDesign.PlayersGulagWaitSpawnPoints.Length > 0 && _sentToGulag.Add(victim.Info))
                SendToGulagAsync(victim.Info).Forget();
        }

        /// <summary>
        /// Waits RespawnDelay, cancelled if this component is destroyed. It then gives up if the
        /// round has left BattlePlay or the root is gone. Otherwise the wait point is picked
        /// round-robin by current queue length before enqueuing; for example, 7 queued with 5
        /// points gives point 2.
        /// </summary>
        private async UniTaskVoid SendToGulagAsync(PlayerBaseInfo player)
        {
            await UniTask.Delay(TimeSpan.FromSeconds(RuleSet.RespawnDelay), cancellationToken: this.GetCancellationTokenOnDestroy());
            if (CurrentRoundPhase != RoundPhase.BattlePlay || player.Root == null)
                return;
            var waitPoints = MapLevelDesign.Instance.BRMapLevelDesign.PlayersGulagWaitSpawnPoints;
            SpawnAt(player, waitPoints[Gulag.Queue.Count % waitPoints.Length]);
            Gulag.Enter(player);
        }

        /// <summary>
        /// Duelists take the first two battle points; with only one point, both use it, since 1 % 1
        /// = 0.
        /// </summary>
        private void OnGulagDuelStarted(GulagDuel duel)
        {
            var points = MapLevelDesign.Instance.BRMapLevelDesign.PlayersGulagBattleSpawnPoints;
            SpawnAt(duel.PlayerA, points[0]);
            SpawnAt(duel.PlayerB, points[1 % points.Length]);
        }

        /// <summary>
        /// Spawns at the point's pose as an explicit location instead of the sky spawn.
        /// </summary>
        private void SpawnAt(PlayerBaseInfo player, PlayerSpawnPoint point)
        {
            var (position, rotation) = PoseOf(point);
            SpawnPlayer(player.Root, Players.IndexOf(player), location: new SpawnLocation(position, rotation));
        }

        protected override void PreparePlayer(PlayerBaseInfo player)
        {
            base.PreparePlayer(player);
            // Team id is the player id plus one, so each player has their own team and 0 stays
            // free for no winner.
            player.TeamId = player.Id + 1;
        }

        /// <summary>
        /// Every spawn without an explicit location uses the map's sky position, ignoring the
        /// player and the priority flag.
        /// </summary>
        protected override (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false) =>
            MapLevelDesign.Instance.BRMapLevelDesign.GetSkySpawnPosition();

        protected override RoundPhase OnRoundLoop(bool enteringState)
        {
            State.Survivors = Survivors;
            // Players with a living root who are not yet spawned are counted as still in the
            // helicopter.
            State.PlayersInHelicopter = Players.Count(p => !p.IsSpawned && p.Root != null && !p.Root.IsDead);
            var duel = Gulag.CurrentDuel;
            if (duel != null && Time.time >= duel.EndTime + duel.OvertimeDuration)
            {
                // time and overtime are up with both alive: the duel ends with no winner and both are out, as a loser is (downed, then killed)
                Gulag.EndDuel();
                // Each hit deals the root's maximum health with no attacker; duelists whose root
                // is already gone are skipped.
                foreach (var loser in new[] { duel.PlayerA, duel.PlayerB }.Where(p => p.Root != null))
                    for (var hit = 0; hit < 2; hit++)
                        loser.Root.TakeDamage(null, null, Photon.Bolt.LagCompensation.BoltHitboxType.Body, default, Quadania.DamageType.Unknown, default, loser.Root.Health.Max);
            }
            return base.OnRoundLoop(enteringState);
        }
    }
}
