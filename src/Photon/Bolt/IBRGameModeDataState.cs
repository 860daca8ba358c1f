/*
 * Battle royale state that adds survivor and helicopter counts to the base game mode state.
 */
namespace Photon.Bolt
{
    public interface IBRGameModeDataState : IBaseGameModeState
    {
        int Survivors { get; set; }
        int PlayersInHelicopter { get; set; }
    }
}
