using CombatMaster.Battle.GameSession;

namespace Photon.Bolt
{
    /// <summary>
    /// Demon slayer: the slayers and demons still alive, and who won
    /// </summary>
    public interface IDSGameModeDataState : IBaseGameModeState
    {
        int SlayersAlive { get; set; }
        int DemonsAlive { get; set; }
        DsWinState WinState { get; set; }
    }
}
