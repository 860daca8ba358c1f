/*
 * Registers fourteen protocol token classes with Photon Bolt when Bolt starts. This lets entity,
 * loadout and connect data, as well as each game mode's DataState, be written to and read from
 * packets.
 */
using CombatMaster.Battle.GameSession;
using Photon.Bolt;

namespace CombatMaster.Battle
{
    /// <summary>
    /// The attribute makes Bolt create this listener itself, so no scene object has to carry it.
    /// </summary>
    [BoltGlobalBehaviour]
    public class BoltTokenRegistry : GlobalEventListener
    {
        /// <summary>
        /// Bolt calls this as it starts up, before any token is sent. Keep the same list and order
        /// on every peer, because Bolt numbers token classes in the order they are registered.
        /// </summary>
        public override void BoltStartBegin()
        {
            BoltNetwork.RegisterTokenClass<EntityPoseToken>();
            BoltNetwork.RegisterTokenClass<EntitySpawnToken>();
            BoltNetwork.RegisterTokenClass<WeaponLoadoutToken>();
            BoltNetwork.RegisterTokenClass<BattleUnitState>();
            BoltNetwork.RegisterTokenClass<BoltStartDone>();
            BoltNetwork.RegisterTokenClass<BoltMapToken>();
            BoltNetwork.RegisterTokenClass<PlayerConnectData>();
            BoltNetwork.RegisterTokenClass<TDMGameModeSystem.DataState>();
            BoltNetwork.RegisterTokenClass<CMGameModeSystem.DataState>();
            BoltNetwork.RegisterTokenClass<DMGameModeSystem.DataState>();
            BoltNetwork.RegisterTokenClass<SNDGameModeSystem.DataState>();
            BoltNetwork.RegisterTokenClass<DSGameModeSystem.DataState>();
            BoltNetwork.RegisterTokenClass<BRGameModeSystem.DataState>();
            BoltNetwork.RegisterTokenClass<WorkoutGameModeSystem.DataState>();
        }
    }
}
