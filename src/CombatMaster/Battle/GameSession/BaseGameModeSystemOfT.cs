/*
 * Runs a server-side round state machine for a networked match: it admits and tracks players,
 * spawns and respawns their entities, and publishes match state to the session on each simulation
 * tick. OnSceneLoadLocalDone reads the match settings, reserves seats, creates the host player and
 * starts the loop. SimulateController then dispatches on roundState to one handler per state, and
 * each handler returns the phase to publish. Handlers change state only through GoTo, which marks
 * the next tick as an entry so that one-time setup runs once. Subclasses supply spawn poses and
 * may override the round-end rule, the match-end rule and the winner.
 */
using Cysharp.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Battle.Gameplay.Player;
using UnityEngine;
using Object = UnityEngine.Object;
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using CombatMaster.Battle;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;

namespace CombatMaster.Battle.GameSession
{
    public abstract class BaseGameModeSystem<TGameModeState> : BoltEntityBaseGameModeSystem<TGameModeState>
        where TGameModeState : IBaseGameModeState
    {
        protected PlayerRuleSet ruleSet = new PlayerRuleSet();

        /// <summary>
        /// Players who dropped out keep their team, kills and deaths here until they reconnect or
        /// the match ends, so a returning player resumes with the same stats.
        /// </summary>
        internal readonly List<PlayerBaseInfo> disconnectedPlayers = new List<PlayerBaseInfo>();

        protected GameModeCvars cvars = new GameModeCvars();

        /// <summary>
        /// Gates SimulateController and delayed respawns; StartLogicLoop sets it and it is cleared
        /// when the match ends.
        /// </summary>
        private bool logicLoopRunning;

        /// <summary>
        /// Seconds of battle play in the current round; it is reset on each entry into Starting and
        /// advanced only in the Loop state.
        /// </summary>
        private float matchElapsedTime;

        /// <summary>
        /// Seat capacity; new, non-returning players are refused once Players reaches it.
        /// </summary>
        private int playersCount;

        /// <summary>
        /// True during warm-up, so players spawned then are spawned frozen.
        /// </summary>
        private bool countdownRunning;

        private int spawnedPlayersCount;

        /// <summary>
        /// Copied from the rule set when the loop starts, so later changes to the rule set do not
        /// affect it.
        /// </summary>
        private float respawnDelay;

        protected MatchInfo MatchInfo;

        protected enum RoundState { Pending, Starting, Loop, Ending, Ended, MatchEnded }

        private RoundState roundState;

        /// <summary>
        /// Set by GoTo and consumed by the next SimulateController tick, which passes it once to
        /// the handler as its entering argument.
        /// </summary>
        private bool enteringState;

        private float stateTime;

        /// <summary>
        /// Resets stateTime so each handler measures time since its own state began, as the warm-up
        /// and round-end delays do.
        /// </summary>
        protected void GoTo(RoundState state)
        {
            roundState = state;
            enteringState = true;
            stateTime = 0f;
        }

        protected virtual bool IsRoundOver => false;

        /// <summary>
        /// Defaults to true, so unless it is overridden the match ends after a single round.
        /// </summary>
        protected virtual bool IsMatchOver => true;

        protected virtual int WinnerTeam => 0;

        /// <summary>
        /// Maps the chosen duration to seconds, e.g. _5Min gives 300; any other value makes the
        /// round untimed, so only IsRoundOver can end it.
        /// </summary>
        protected float RoundDuration => MatchInfo.MatchDuration switch
        {
            MatchDuration._3Min => 180f, MatchDuration._5Min => 300f, MatchDuration._8Min => 480f, MatchDuration._13Min => 780f, _ => float.PositiveInfinity
        };

        /// <summary>
        /// Clamped at zero; with an infinite duration it stays infinite.
        /// </summary>
        protected float RoundTimeLeft => Mathf.Max(0f, RoundDuration - matchElapsedTime);

        protected abstract (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false);

        protected virtual void Update()
        {
        }

        public override bool HeadlessMode => false;
        public override IBaseGameModeState BaseGameModeObsolete => null;
        public override PlayerRuleSet RuleSet => ruleSet;

        protected RoundPhase CurrentRoundPhase { get; private set; }

        protected int PlayersCount => playersCount;

        public GameModeCvars Cvars => cvars;

        public override float FloatingPlayerArrowVisibilityRange { get; protected set; }
        public override void Attached()
        {
            if (BoltNetwork.IsServer)
            {
                BoltNetwork.AddCallbacks(this);
            }
        }

        public override void ReservePlayersSeatsInRoom()
        {
            // Falls back to the default count when no positive maximum is set.
            playersCount = MatchInfo != null && MatchInfo.MaxPlayers > 0 ? MatchInfo.MaxPlayers : MatchInfo.DefaultPlayersCount;
        }

        public override void CreatePlayer(PlayerConnectData connectData, BoltConnection conn)
        {
            var player = new PlayerBaseInfo { Id = connectData.PlayerId, Name = connectData.PlayerName, Connection = conn };
            PreparePlayer(player);
            // the local player plays its profile's favourite loadout and equipped perk; a guest, with no client here, a new profile's
            var profile = (player.IsLocal ? View.Player.Profile : null) ?? ProfileStorage.NewProfile(null);
            // Only the first equipped perk is used.
            player.Perk = GameBins.Entities.Get<BattlePerkInfo>(profile.Arsenal.EquippedBattlePerks[0]);
            var loadout = new WeaponLoadoutToken { Loadout = profile.Arsenal.FavoriteLoadout };
            // The loadout travels as the instantiate token; the entity starts at the origin and is
            // placed when it is spawned.
            var entity = BoltNetwork.Instantiate(_playerPrefab, loadout, Vector3.zero, Quaternion.identity);
            // A null connection is the host's own player, which is left without assigned control.
            if (conn != null)
                entity.AssignControl(conn);
            player.Root = entity.GetComponent<PlayerRoot>();
            player.Root.Setup(player, RuleSet);
            // Death handling is wired before the first spawn.
            player.Root.Died += OnPlayerDied;
            Players.Add(player);
            // The new player is last in Players, so its index is Count - 1.
            SpawnPlayer(player.Root, Players.Count - 1);
        }

        protected virtual bool VerifyConnectToken(PlayerBaseInfo player, PlayerConnectData connectData)
        {
            return player.Name == connectData.PlayerName;
        }

        public override bool VerifyCanConnect(UdpKit.UdpEndPoint udpEndPoint, IProtocolToken token)
        {
            if (token is not PlayerConnectData connectData)
                return false;
            // A previously disconnected id is let back in even when seats are full, provided
            // VerifyConnectToken accepts it, by default when the name matches.
            var returning = disconnectedPlayers.Find(p => p.Id == connectData.PlayerId);
            if (returning != null)
                return VerifyConnectToken(returning, connectData);
            // Otherwise a seat must be free and the id must not already be playing.
            return Players.Count < playersCount && !Players.Exists(p => p.Id == connectData.PlayerId);
        }

        public override void OnDisconnected(BoltConnection connection)
        {
            var player = Players.Find(p => p.Connection == connection);
            if (player == null)
                return;
            // The entity is destroyed, but the info object moves to disconnectedPlayers and keeps
            // its stats for PreparePlayer to restore.
            Players.Remove(player);
            disconnectedPlayers.Add(player);
            BoltNetwork.Destroy(player.Root.gameObject);
            player.Root = null;
        }

        public override void OnConnected(BoltConnection connection)
        {
            CreatePlayer((PlayerConnectData)connection.ConnectToken, connection);
        }
        
        public override void OnSceneLoadLocalDone(string scene, IProtocolToken token)
        {
            // Only a map token sets MatchInfo; without one SimulateController does nothing.
            if (token is BoltMapToken map)
                MatchInfo = GameBins.Entities.Get<MatchInfo>(map.MatchId);
            ReservePlayersSeatsInRoom();
            // The host joins first, with id 0 and no connection.
            if (!HeadlessMode)
                CreatePlayer(CreateConnectData(0, "Host"), null);
            StartLogicLoop();
        }

        protected virtual void PreparePlayer(PlayerBaseInfo player)
        {
            var returning = disconnectedPlayers.Find(p => p.Id == player.Id);
            // Removing a null entry is harmless when nobody is returning.
            disconnectedPlayers.Remove(returning);
            // New players go to the smaller team, with ties going to team 1: with two players on
            // team 1 and one on team 2, the newcomer joins team 2.
            player.TeamId = returning?.TeamId ?? (Players.Count(p => p.TeamId == 1) > Players.Count(p => p.TeamId == 2) ? 2 : 1);
            player.Kills = returning?.Kills ?? 0;
            player.Deaths = returning?.Deaths ?? 0;
        }

        public override void SimulateController()
        {
            if (!logicLoopRunning || MatchInfo == null)
                return;
            // Read and cleared before dispatch, so a GoTo inside a handler sets entering for the
            // next tick, not for this one.
            var entering = enteringState;
            enteringState = false;
            stateTime += Time.deltaTime;
            CurrentRoundPhase = roundState switch
            {
                RoundState.Pending => OnRoundPending(entering),
                RoundState.Starting => OnRoundStarting(entering),
                RoundState.Loop => OnRoundLoop(entering),
                RoundState.Ending => OnRoundEnding(entering),
                RoundState.Ended => OnRoundEnded(entering),
                _ => OnMatchEnded(entering)
            };
            // The published session state is refreshed every tick after the handler runs.
            State.Mode = MatchInfo.Mode;
            State.Phase = CurrentRoundPhase;
            State.TimeLeft = RoundTimeLeft;
            // Example: with a warm-up of 10 s and a stateTime of 3.5, this shows 6.5; outside
            // Starting it is 0.
            State.WarmUpTimeLeft = roundState == RoundState.Starting ? Mathf.Max(0f, MatchInfo.WarmUpTime - stateTime) : 0f;
            State.PlayersCount = Players.Count;
            BoltNetwork.UpdateSession(State);
        }

        protected virtual RoundPhase OnRoundPending(bool enteringState)
        {
            // Waits until enough players have a live, attached entity and a connection.
            if (Players.Count(IsPlayerReady) >= cvars.MinPlayersToStart)
                GoTo(RoundState.Starting);
            return RoundPhase.Prepare;
        }

        protected virtual RoundPhase OnRoundStarting(bool enteringState)
        {
            // One-time setup per round: resets the clock and moves every player to a priority
            // spawn point, frozen.
            if (enteringState)
            {
                countdownRunning = true;
                matchElapsedTime = 0f;
                ForceResetAllPlayers(true, new CustomStateArgs { Freeze = true }).Forget();
            }
            // Players stay frozen until stateTime reaches the warm-up time.
            if (stateTime < MatchInfo.WarmUpTime)
                return RoundPhase.Prepare;
            countdownRunning = false;
            // The freeze applied on entry is lifted for everyone when warm-up ends.
            foreach (var player in Players)
                player.Root.Movement.Freeze = false;
            GoTo(RoundState.Loop);
            return RoundPhase.BattlePlay;
        }

        protected virtual RoundPhase OnRoundLoop(bool enteringState)
        {
            matchElapsedTime += Time.deltaTime;
            // Time counts only here, so warm-up and the end delay do not shorten the round.
            if (matchElapsedTime >= RoundDuration || IsRoundOver)
                GoTo(RoundState.Ending);
            return RoundPhase.BattlePlay;
        }

        protected virtual RoundPhase OnRoundEnding(bool enteringState)
        {
            // Freezes players once on entry, then holds the Done phase for RoundEndDelay seconds.
            if (enteringState)
                foreach (var player in Players)
                    player.Root.Movement.Freeze = true;
            if (stateTime >= cvars.RoundEndDelay)
                GoTo(RoundState.Ended);
            return RoundPhase.Done;
        }

        protected virtual RoundPhase OnRoundEnded(bool enteringState)
        {
            // No extra tick is spent here: the next tick enters either MatchEnded or a new
            // warm-up.
            GoTo(IsMatchOver ? RoundState.MatchEnded : RoundState.Starting);
            return RoundPhase.Done;
        }

        protected virtual RoundPhase OnMatchEnded(bool enteringState)
        {
            // Sends the winner once, drops the stored disconnected players and stops the loop, so
            // later ticks return before any handler runs.
            if (enteringState)
            {
                new MatchFinishGlobalEvent { WinnerTeam = WinnerTeam }.Send();
                ClearDisconnectedPlayers();
                StopLogicLoop();
            }
            return RoundPhase.Done;
        }

        protected virtual void OnPlayerDied(PlayerRoot victim, BoltEntity attacker)
        {
            victim.Info.Deaths++;
            victim.Info.KillStreak = 0;
            victim.Info.IsSpawned = false;
            var killer = Players.Find(p => p.Root != null && p.Root.entity == attacker);
            // Kills and streaks count only against an enemy; self kills and team kills give no
            // credit.
            if (killer != null && killer.TeamId != victim.Info.TeamId)
            {
                killer.Kills++;
                killer.KillStreak++;
                new BattleHighlightGlobalEvent { Player = attacker.NetworkId, Highlight = new BattleHighlight(BattleHighlight.BaseKill) }.Send();
            }
            // Respawns are scheduled only while the round is in play and the rules allow them.
            if (RuleSet.CanRespawn && roundState == RoundState.Loop)
                SpawnPlayerAsync(victim, respawnDelay).Forget();
        }

        protected override bool IsPlayerReady(PlayerBaseInfo player)
        {
            // The local player needs no live connection.
            return player.Root != null && player.Root.entity.IsAttached && (player.IsLocal || player.Connection.IsConnected);
        }

        protected async UniTask ExecUpdateStateAsync()
        {
            await UniTask.WaitUntil(() => MatchInfo != null);
        }

        internal override void SpawnPlayer(PlayerRoot player, EntityType operatorType)
        {
            player.Info.Operator = operatorType;
            SpawnPlayer(player, Players.IndexOf(player.Info));
        }

        protected override bool PopNetworkReadyPlayer(PlayerRoot player, BattlePerkInfo perk)
        {
            // Returns false for players who are not ready or are already spawned; otherwise the
            // result tells whether the spawn went through.
            if (!IsPlayerReady(player.Info) || player.Info.IsSpawned)
                return false;
            player.Info.Perk = perk;
            SpawnPlayer(player, Players.IndexOf(player.Info));
            return player.Info.IsSpawned;
        }

        private async UniTask SpawnPlayerAsync(PlayerRoot player, float delay)
        {
            await UniTask.Delay(TimeSpan.FromSeconds(delay), cancellationToken: this.GetCancellationTokenOnDestroy());
            // After the delay the spawn is skipped if the player object was destroyed or the match
            // has stopped; the wait is cancelled if this behaviour is destroyed.
            if (player != null && logicLoopRunning)
                SpawnPlayer(player, Players.IndexOf(player.Info), spawnType: SpawnType.Respawn);
        }

        internal override bool CanSpawnEntity(BoltEntity entity, PlayerSpawnData spawnData, BoltHitboxType hitboxType,
            SpawnType spawnType, SpawnLocation location, SpawnOptions options)
        {
            // Respawns are refused when the rules forbid them, and the spawn data's player must
            // still be in Players.
            return entity != null && entity.IsAttached && spawnData.Player != null && Players.Contains(spawnData.Player) &&
                   (spawnType != SpawnType.Respawn || RuleSet.CanRespawn);
        }

        internal override void SpawnPlayer(PlayerRoot player, int posIndex, BoltEntity entity = null,
            SpawnLocation? location = null, BoltHitboxType hitboxType = BoltHitboxType.Body,
            SpawnType spawnType = default)
        {
            entity ??= player.entity;
            var spawnData = new PlayerSpawnData { Player = player.Info, Health = RuleSet.MaxHealth };
            if (location == null)
            {
                var (position, rotation) = GetSpawnPositionAndRotation(player.Info);
                location = new SpawnLocation(position, rotation);
            }
            // Spawns during warm-up carry the freeze option.
            var options = countdownRunning ? SpawnOptions.Freeze : SpawnOptions.None;
            if (CanSpawnEntity(entity, spawnData, hitboxType, spawnType, location.Value, options))
                SpawnEntity(entity, spawnData, hitboxType, spawnType, location.Value, options);
        }

        protected override int SpawnEntity(BoltEntity entity, PlayerSpawnData spawnData, BoltHitboxType hitboxType,
            SpawnType spawnType, SpawnLocation location, SpawnOptions options)
        {
            entity.transform.SetPositionAndRotation(location.Position, location.Rotation);
            entity.GetComponent<PlayerRoot>().Spawn(spawnData.Health, (options & SpawnOptions.Freeze) != 0);
            entity.GetComponent<PlayerArming>()?.Arm();
            spawnData.Player.IsSpawned = true;
            // Returns a running total of spawns, counting respawns and round resets.
            return ++spawnedPlayersCount;
        }

        private void ClearDisconnectedPlayers()
        {
            disconnectedPlayers.Clear();
        }

        protected void StartLogicLoop()
        {
            respawnDelay = RuleSet.RespawnDelay;
            logicLoopRunning = true;
            GoTo(RoundState.Pending);
            RaiseStarted();
        }

        private PlayerConnectData CreateConnectData(byte playerId, string playerName)
        {
            return new PlayerConnectData { PlayerId = playerId, PlayerName = playerName };
        }

        protected async UniTaskVoid ForceResetAllPlayers(bool usePriorityPoints = false, CustomStateArgs customArgs = null)
        {
            // Iterates over a copy so that changes to Players during the awaits do not disturb the
            // loop; players are reset one after another.
            foreach (var player in Players.ToArray())
                await ForceResetPlayerAndPosition(player, usePriorityPoints, customArgs);
        }

        public async UniTask ForceResetPlayerAndPosition(PlayerBaseInfo player, bool usePriorityPoints = false, CustomStateArgs customArgs = null)
        {
            if (player.Root == null)
                return;
            var (position, rotation) = GetSpawnPositionAndRotation(player, usePriorityPoints);
            // An explicit location bypasses the default spawn pose lookup in SpawnPlayer.
            SpawnPlayer(player.Root, Players.IndexOf(player), location: new SpawnLocation(position, rotation), spawnType: SpawnType.RoundReset);
            // The freeze is set after spawning, so a null or non-freezing argument leaves the
            // player free to move.
            player.Root.Movement.Freeze = customArgs != null && customArgs.Freeze;
        }

        private void StopLogicLoop()
        {
            logicLoopRunning = false;
        }
    }
}
