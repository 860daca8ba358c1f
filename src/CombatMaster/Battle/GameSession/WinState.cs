/*
 * Match result from one side's view: draw, victory or defeat.
 */
namespace CombatMaster.Battle.GameSession
{
    public enum WinState
    {
        Draw,
        Victory,
        Defeat
    }
}
