using CombatMaster.Battle;

namespace Photon.Bolt
{
    /// <summary>
    /// The state of the running game mode, as every peer reads it from the session token
    /// </summary>
    public interface IBaseGameModeState : IProtocolToken
    {
        Quadania.GameMode Mode { get; set; }
        RoundPhase Phase { get; set; }
        float TimeLeft { get; set; }
        /// <summary>The seconds the warm-up before the round still counts down, 0 outside it.</summary>
        float WarmUpTimeLeft { get; set; }
        int PlayersCount { get; set; }
    }
}
