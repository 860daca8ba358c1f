/*
 * Outcome of a slayers-versus-demons round; Slayers and Demons equal team ids 1 and 2.
 */
namespace CombatMaster.Battle.GameSession
{
    public enum DsWinState
    {
        None,
        Slayers,
        Demons,
        Draw
    }
}
