/*
 * Subclass of SpawnPoint that declares no members of its own.
 */
namespace CombatMaster.Battle
{
    public class ActorSpawnPoint : SpawnPoint
    {
    }
}
