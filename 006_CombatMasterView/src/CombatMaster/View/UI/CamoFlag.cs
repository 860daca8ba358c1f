namespace CombatMaster.View.UI
{
    /// <summary>The mark on a camo cell.</summary>
    public enum CamoFlag
    {
        None,
        Category,
        Challenge
    }
}
