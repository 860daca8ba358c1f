/*
 * Adds blue and red team kill totals to the base state.
 */
namespace Photon.Bolt
{
    public interface ITDMGameModeDataState : IBaseGameModeState
    {
        int BlueTeamKills { get; set; }
        int RedTeamKills { get; set; }
    }
}
