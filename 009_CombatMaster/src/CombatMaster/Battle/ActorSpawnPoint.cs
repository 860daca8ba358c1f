namespace CombatMaster.Battle
{
    /// <summary>
    /// A place where a target actor appears
    /// </summary>
    public class ActorSpawnPoint : SpawnPoint
    {
    }
}
