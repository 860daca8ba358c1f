namespace CombatMaster.GDI.Managers
{
    /// <summary>
    /// Where code reaches the loaded game data
    /// </summary>
    public static class GameBins
    {
        public static GDInfoRuntime Entities => GDInfoRuntime._runtime;
    }
}
