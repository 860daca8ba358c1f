namespace CombatMaster.Battle
{
    /// <summary>
    /// A place where loot lies on the ground (the S&D bomb, Domination loot)
    /// </summary>
    public class OnGroundLootSpawnPoint : SpawnPoint
    {
    }
}
