/*
 * Adds each team's round wins and the bomb plant site to the base state.
 */
using CombatMaster.Battle;

namespace Photon.Bolt
{
    public interface ISNDGameModeDataState : IBaseGameModeState
    {
        int BlueTeamWins { get; set; }
        int RedTeamWins { get; set; }
        BombPlantSite PlantSite { get; set; }
    }
}
