namespace Photon.Bolt
{
    /// <summary>
    /// Workout: the time of the round being run
    /// </summary>
    public interface IWorkoutGameModeState : IBaseGameModeState
    {
        float TimeInRound { get; set; }
    }
}
