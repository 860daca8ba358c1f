/*
 * Adds alive counts for slayers and demons, plus the win state, to the base state.
 */
using CombatMaster.Battle.GameSession;

namespace Photon.Bolt
{
    public interface IDSGameModeDataState : IBaseGameModeState
    {
        int SlayersAlive { get; set; }
        int DemonsAlive { get; set; }
        DsWinState WinState { get; set; }
    }
}
