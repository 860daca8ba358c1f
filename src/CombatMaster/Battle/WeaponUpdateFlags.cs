/*
 * Bit flags for weapon updates; Attachments and Blueprint can be combined with bitwise OR.
 */
namespace CombatMaster.Battle
{
    [System.Flags]
    public enum WeaponUpdateFlags
    {
        None = 0,
        Attachments = 1 << 0,
        Blueprint = 1 << 1
    }
}
