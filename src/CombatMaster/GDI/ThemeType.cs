/*
 * Two themes; Dark is the zero default, and Light is the other.
 */
namespace CombatMaster.GDI
{
    public enum ThemeType
    {
        Dark,
        Light
    }
}
