using Cysharp.Threading.Tasks;
using System;
using System.Collections.Generic;
using CombatMaster.Battle.Gameplay.Player;
using UnityEngine;
using Object = UnityEngine.Object;
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using CombatMaster.Battle;
using CombatMaster.GDI;

namespace CombatMaster.Battle.GameSession
{
    public abstract class BaseGameModeSystem<TGameModeState> : BoltEntityBaseGameModeSystem<TGameModeState>
        where TGameModeState : IBaseGameModeState
    {
        protected PlayerRuleSet ruleSet;

        internal readonly List<PlayerBaseInfo> disconnectedPlayers = new List<PlayerBaseInfo>();

        protected GameModeCvars cvars;

        private bool logicLoopRunning;

        private float matchElapsedTime;

        private int playersCount;

        private bool countdownRunning;

        private int spawnedPlayersCount;

        private float respawnDelay;

        protected MatchInfo MatchInfo;

        protected abstract (Vector3, Quaternion) GetSpawnPositionAndRotation(PlayerBaseInfo player, bool usePriorityPoints = false);

        protected virtual void Update()
        {
        }

        public override bool HeadlessMode => false;
        public override IBaseGameModeState BaseGameModeObsolete => null;
        public override PlayerRuleSet RuleSet => null;

        protected RoundPhase CurrentRoundPhase { get; private set; }

        protected int PlayersCount => playersCount;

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
        }

        public override void CreatePlayer(PlayerConnectData connectData, BoltConnection conn)
        {
        }

        protected virtual bool VerifyConnectToken(PlayerBaseInfo player, PlayerConnectData connectData)
        {
            return false;
        }

        public override bool VerifyCanConnect(UdpKit.UdpEndPoint udpEndPoint, IProtocolToken token)
        {
            return false;
        }

        public override void OnDisconnected(BoltConnection connection)
        {
        }

        public override void OnConnected(BoltConnection connection)
        {
        }
        
        public override void OnSceneLoadLocalDone(string scene, IProtocolToken token)
        {
        }

        protected virtual void PreparePlayer(PlayerBaseInfo player)
        {
        }

        public override void SimulateController()
        {

        }

        protected virtual RoundPhase OnRoundPending(bool enteringState)
        {
            return default;
        }

        protected virtual RoundPhase OnRoundStarting(bool enteringState)
        {
            return default;
        }

        protected virtual RoundPhase OnRoundLoop(bool enteringState)
        {
            return default;
        }

        protected virtual RoundPhase OnRoundEnding(bool enteringState)
        {
            return default;
        }

        protected virtual RoundPhase OnRoundEnded(bool enteringState)
        {
            return default;
        }

        protected virtual RoundPhase OnMatchEnded(bool enteringState)
        {
            return default;
        }

        protected override bool IsPlayerReady(PlayerBaseInfo player)
        {
            return false;
        }

        protected async UniTask ExecUpdateStateAsync()
        {
            await UniTask.WaitUntil(() => MatchInfo != null);
        }

        internal override void SpawnPlayer(PlayerRoot player, EntityType entityName)
        {
        }

        protected override bool PopNetworkReadyPlayer(PlayerRoot player, BattlePerkInfo bespi)
        {
            return default;
        }

        private async UniTask SpawnPlayerAsync(PlayerRoot player, float delay)
        {
        }

        internal override bool CanSpawnEntity(BoltEntity entity, PlayerSpawnData spawnData, BoltHitboxType hitboxType,
            SpawnType spawnType, SpawnLocation location, SpawnOptions options)
        {
            return false;
        }

        internal override void SpawnPlayer(PlayerRoot player, int posIndex, BoltEntity entity = null,
            SpawnLocation? location = null, BoltHitboxType hitboxType = BoltHitboxType.Body,
            SpawnType spawnType = default)
        {

        }

        protected override int SpawnEntity(BoltEntity entity, PlayerSpawnData spawnData, BoltHitboxType hitboxType,
            SpawnType spawnType, SpawnLocation location, SpawnOptions options)
        {
            return 0;
        }

        private void ClearDisconnectedPlayers()
        {
        }

        protected void StartLogicLoop()
        {
        }

        private PlayerConnectData CreateConnectData(byte playerId, string playerName)
        {
            return null;
        }

        protected async UniTaskVoid ForceResetAllPlayers(bool usePriorityPoints = false, CustomStateArgs customArgs = null)
        {
        }

        public async UniTask ForceResetPlayerAndPosition(PlayerBaseInfo player, bool usePriorityPoints = false, CustomStateArgs customArgs = null)
        {

        }

        private void StopLogicLoop()
        {
        }
    }
}
