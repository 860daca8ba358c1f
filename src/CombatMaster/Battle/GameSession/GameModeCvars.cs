/*
 * Per-mode tunables with defaults, which some modes override in Awake.
 */
namespace CombatMaster.Battle.GameSession
{
    public class GameModeCvars
    {
        public int MinPlayersToStart = 1;
        public float RoundEndDelay = 3f;
        public int ScoreLimit = 30;
        public int RoundsToWin = 1;
    }
}
