/*
 * Three vibration strengths; Light is the zero default.
 */
namespace CombatMaster.GDI
{
    public enum VibrateType
    {
        Light,
        Medium,
        Heavy
    }
}
