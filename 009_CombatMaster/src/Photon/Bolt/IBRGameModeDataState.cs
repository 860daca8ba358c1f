namespace Photon.Bolt
{
    /// <summary>
    /// Battle royale: the players still alive and those still in the helicopter
    /// </summary>
    public interface IBRGameModeDataState : IBaseGameModeState
    {
        int Survivors { get; set; }
        int PlayersInHelicopter { get; set; }
    }
}
