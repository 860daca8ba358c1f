namespace CombatMaster.Battle
{
    /// <summary>
    /// How a weapon view picks its level of detail
    /// </summary>
    public enum LodState
    {
        Auto,
        ForceLod0
    }
}
