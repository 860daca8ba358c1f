/*
 * Bit flags for spawning, combined with bitwise OR; None is zero and Freeze is the lowest bit.
 */
namespace CombatMaster.Battle.GameSession
{
    [System.Flags]
    public enum SpawnOptions
    {
        None = 0,
        Freeze = 1 << 0
    }
}
