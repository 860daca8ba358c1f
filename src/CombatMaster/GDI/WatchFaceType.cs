/*
 * Watch face style, Analog or Digital; Analog is the zero default.
 */
namespace CombatMaster.GDI
{
    public enum WatchFaceType
    {
        Analog,
        Digital
    }
}
