namespace CombatMaster.GDI
{
    public static class SingletonManager
    {
    }
}
