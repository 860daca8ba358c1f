/*
 * Shared networked game mode state: the mode, the round phase, the round and warm-up timers, and
 * the player count.
 */
using CombatMaster.Battle;

namespace Photon.Bolt
{
    public interface IBaseGameModeState : IProtocolToken
    {
        Quadania.GameMode Mode { get; set; }
        RoundPhase Phase { get; set; }
        float TimeLeft { get; set; }
        float WarmUpTimeLeft { get; set; }
        int PlayersCount { get; set; }
    }
}
