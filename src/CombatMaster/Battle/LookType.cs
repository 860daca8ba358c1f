/*
 * Enum of three look modes; ByMovement is the zero default value.
 */
namespace CombatMaster.Battle
{
    public enum LookType
    {
        ByMovement,
        ToPlayerSide,
        ToPlayerFront
    }
}
