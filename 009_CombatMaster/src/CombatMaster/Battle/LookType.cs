namespace CombatMaster.Battle
{
    /// <summary>
    /// Where a patrolling bot looks: along its movement or at the player
    /// </summary>
    public enum LookType
    {
        ByMovement,
        ToPlayerSide,
        ToPlayerFront
    }
}
