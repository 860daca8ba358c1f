/*
 * Pairs a player record with a health value for spawning.
 */
namespace CombatMaster.Battle.GameSession
{
    public struct PlayerSpawnData
    {
        public PlayerBaseInfo Player;
        public int Health;
    }
}
