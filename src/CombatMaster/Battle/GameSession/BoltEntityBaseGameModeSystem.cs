/*
 * Abstract contract for a Bolt-backed game mode system, generic over its networked state type.
 * Subclasses supply the state, rule set, headless flag and room seat reservation. They also supply
 * player creation, connect checks, connection and scene-load callbacks, and the spawn pipeline.
 * One SpawnPlayer overload takes an operator type; the other takes a position index with an
 * optional entity, location, hitbox and spawn type. CanSpawnEntity and SpawnEntity take the same
 * argument set.
 */
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using Photon.Bolt;
using Photon.Bolt.LagCompensation;
using UdpKit;

namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// Adds only abstract members on top of the non-generic BaseGameModeSystem, with no state or
    /// bodies of its own.
    /// </summary>
    public abstract class BoltEntityBaseGameModeSystem<TGameModeState> : BaseGameModeSystem where TGameModeState : IBaseGameModeState
    {
        public abstract TGameModeState State { get; }
        public abstract bool HeadlessMode { get; }
        public abstract IBaseGameModeState BaseGameModeObsolete { get; }
        public abstract PlayerRuleSet RuleSet { get; }
        public abstract float FloatingPlayerArrowVisibilityRange { get; protected set; }

        public abstract void ReservePlayersSeatsInRoom();
        public abstract void CreatePlayer(PlayerConnectData connectData, BoltConnection conn);
        public abstract bool VerifyCanConnect(UdpEndPoint udpEndPoint, IProtocolToken token);
        public abstract void OnDisconnected(BoltConnection connection);
        public abstract void OnConnected(BoltConnection connection);
        public abstract void OnSceneLoadLocalDone(string scene, IProtocolToken token);
        protected abstract bool IsPlayerReady(PlayerBaseInfo player);
        internal abstract void SpawnPlayer(PlayerRoot player, EntityType operatorType);
        protected abstract bool PopNetworkReadyPlayer(PlayerRoot player, BattlePerkInfo perk);

        internal abstract bool CanSpawnEntity(BoltEntity entity, PlayerSpawnData spawnData, BoltHitboxType hitboxType,
            SpawnType spawnType, SpawnLocation location, SpawnOptions options);

        internal abstract void SpawnPlayer(PlayerRoot player, int posIndex, BoltEntity entity = null,
            SpawnLocation? location = null, BoltHitboxType hitboxType = BoltHitboxType.Body, SpawnType spawnType = default);

        protected abstract int SpawnEntity(BoltEntity entity, PlayerSpawnData spawnData, BoltHitboxType hitboxType,
            SpawnType spawnType, SpawnLocation location, SpawnOptions options);
    }
}
