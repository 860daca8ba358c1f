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
        int PlayersCount { get; set; }
    }
}
