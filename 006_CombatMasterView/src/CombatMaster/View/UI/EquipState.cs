namespace CombatMaster.View.UI
{
    /// <summary>Whether an item is the one equipped.</summary>
    public enum EquipState
    {
        None,
        Equipped
    }
}
