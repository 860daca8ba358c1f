namespace CombatMaster.GDI
{
    /// <summary>
    /// Home of the app's single managers.
    /// </summary>
    public static class SingletonManager
    {
    }
}
