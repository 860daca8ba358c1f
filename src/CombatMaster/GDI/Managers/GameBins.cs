/*
 * Static access point that returns the shared GDInfoRuntime held in _runtime.
 */
namespace CombatMaster.GDI.Managers
{
    public static class GameBins
    {
        public static GDInfoRuntime Entities => GDInfoRuntime._runtime;
    }
}
