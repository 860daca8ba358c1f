/*
 * Holds one global static flag, EnableTpsMode, false until something sets it.
 */
namespace CombatMaster.View
{
    public static class SRInput
    {
        public static bool EnableTpsMode { get; set; }
    }
}
