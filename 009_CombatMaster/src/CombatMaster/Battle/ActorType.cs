namespace CombatMaster.Battle
{
    /// <summary>
    /// The kind of target a map spawns at its actor spawn points
    /// </summary>
    public enum ActorType
    {
        None,
        Target,
        Bot
    }
}
