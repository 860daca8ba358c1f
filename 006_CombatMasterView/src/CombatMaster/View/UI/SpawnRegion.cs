namespace CombatMaster.View.UI
{
    /// <summary>The server region matches are searched in; Best picks the one with the lowest ping.</summary>
    public enum SpawnRegion
    {
        Best,
        America,
        Europe,
        Asia
    }
}
