/*
 * Scoreboard snapshot for one player, built from a PlayerBaseInfo. Of marks a player without a
 * Root as Disconnected with a null Entity, and always sets IsPlayer to true. The name, kills and
 * deaths are copied across unchanged.
 */
using CombatMaster.Battle.GameSession;

namespace Photon.Bolt
{
    public class NetPlayerData
    {
        public BoltEntity Entity;
        public bool IsPlayer;
        public PlayerState State;
        public string Name;
        public int Kills;
        public int Deaths;

        public static NetPlayerData Of(PlayerBaseInfo player) => new NetPlayerData
        {
            Entity = player.Root != null ? player.Root.entity : null, IsPlayer = true, State = player.Root != null ? PlayerState.Normal : PlayerState.Disconnected,
            Name = player.Name, Kills = player.Kills, Deaths = player.Deaths
        };
    }

    public enum PlayerState
    {
        Normal,
        Disconnected
    }
}
