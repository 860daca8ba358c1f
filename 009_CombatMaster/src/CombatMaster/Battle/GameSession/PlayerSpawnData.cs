namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// Who spawns and with how much health
    /// </summary>
    public struct PlayerSpawnData
    {
        public PlayerBaseInfo Player;
        public int Health;
    }
}
