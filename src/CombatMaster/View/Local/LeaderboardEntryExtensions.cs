/*
 * Reads PlayFab leaderboard entries: whether an entry is the logged-in player, its score, and a
 * level and platform derived from named statistics on the entry's profile.
 */
using CombatMaster.GDI;
using CombatMaster.GDI.Configuration;
using PlayFab;
using PlayFab.ClientModels;

namespace CombatMaster.View.Local
{
    public static class LeaderboardEntryExtensions
    {
        public const string ExperienceStatistic = "Experience";
        public const string PlatformStatistic = "Platform";

        /// <summary>
        /// Compares against the player id PlayFab holds for the current login.
        /// </summary>
        public static bool IsLocal(this PlayerLeaderboardEntry entry) => entry.PlayFabId == PlayFabSettings.staticPlayer.PlayFabId;

        /// <summary>
        /// The Experience statistic is cast to uint and turned into a level by GameConfiguration.
        /// </summary>
        public static GameConfiguration.LevelData GetLevel(this PlayerLeaderboardEntry entry) =>
            new GameConfiguration.LevelData(GameConfiguration.Instance.LevelOf((uint)entry.Statistic(ExperienceStatistic)));

        public static GamePlatformType GetPlatformType(this PlayerLeaderboardEntry entry) => (GamePlatformType)entry.Statistic(PlatformStatistic);

        /// <summary>
        /// StatValue is the value of the statistic the leaderboard was requested for.
        /// </summary>
        public static int GetScore(this PlayerLeaderboardEntry entry) => entry.StatValue;

        /// <summary>
        /// Yields 0 when the profile, its statistics list or the named statistic is missing, so
        /// GetLevel then uses 0 experience and GetPlatformType the enum value 0.
        /// </summary>
        private static int Statistic(this PlayerLeaderboardEntry entry, string name) =>
            entry.Profile?.Statistics?.Find(statistic => statistic.Name == name)?.Value ?? 0;
    }
}
