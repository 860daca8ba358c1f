/*
 * Enum with two values; Auto is the zero default, then ForceLod0.
 */
namespace CombatMaster.Battle
{
    public enum LodState
    {
        Auto,
        ForceLod0
    }
}
