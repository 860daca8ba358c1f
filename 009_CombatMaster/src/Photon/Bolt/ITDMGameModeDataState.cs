namespace Photon.Bolt
{
    /// <summary>
    /// Team deathmatch: the kills of each team (team 1 is blue)
    /// </summary>
    public interface ITDMGameModeDataState : IBaseGameModeState
    {
        int BlueTeamKills { get; set; }
        int RedTeamKills { get; set; }
    }
}
