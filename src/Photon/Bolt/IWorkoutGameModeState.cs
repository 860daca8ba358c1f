/*
 * Adds the time spent in the round to the base state.
 */
namespace Photon.Bolt
{
    public interface IWorkoutGameModeState : IBaseGameModeState
    {
        float TimeInRound { get; set; }
    }
}
