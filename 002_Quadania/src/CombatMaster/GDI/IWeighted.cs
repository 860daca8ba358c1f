namespace CombatMaster.GDI
{
    /// <summary>
    /// An entry picked at random in proportion to its weight.
    /// </summary>
    public interface IWeighted
    {
        int Weight { get; }
    }
}
