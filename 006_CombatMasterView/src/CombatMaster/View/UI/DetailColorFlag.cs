namespace CombatMaster.View.UI
{
    /// <summary>The mark on a detail colour cell: its category still locked, or a challenge to unlock it.</summary>
    public enum DetailColorFlag
    {
        None,
        Category,
        Challenge
    }
}
