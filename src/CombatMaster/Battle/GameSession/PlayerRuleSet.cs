/*
 * Player rules with defaults; several modes replace the whole set in Awake.
 */
namespace CombatMaster.Battle.GameSession
{
    public class PlayerRuleSet
    {
        public int MaxHealth = 100;
        public bool CanBeDowned;
        public int DownedHealth = 30;
        public bool CanRespawn = true;
        public float RespawnDelay = 3f;
    }
}
