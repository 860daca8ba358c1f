using CombatMaster.Battle;

namespace Photon.Bolt
{
    /// <summary>
    /// Search and destroy: the rounds each team won and where the bomb is planted
    /// </summary>
    public interface ISNDGameModeDataState : IBaseGameModeState
    {
        int BlueTeamWins { get; set; }
        int RedTeamWins { get; set; }
        BombPlantSite PlantSite { get; set; }
    }
}
