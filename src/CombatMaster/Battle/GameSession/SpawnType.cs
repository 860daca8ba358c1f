/*
 * Names three kinds of spawn: first, respawn and round reset.
 */
namespace CombatMaster.Battle.GameSession
{
    public enum SpawnType
    {
        First,
        Respawn,
        RoundReset
    }
}
