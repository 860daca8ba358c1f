namespace Photon.Bolt
{
    /// <summary>
    /// A player as the scoreboard shows it: its entity, whether it is a real player, and its state
    /// </summary>
    public class NetPlayerData
    {
        public BoltEntity Entity;
        public bool IsPlayer;
        public PlayerState State;
        public string Name;
        public int Kills;
        public int Deaths;
    }

    public enum PlayerState
    {
        Normal,
        Disconnected
    }
}
