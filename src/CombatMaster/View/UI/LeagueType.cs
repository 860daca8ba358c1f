/*
 * Four leagues; None is 0 and maps to the WorldWide leaderboard statistic.
 */
namespace CombatMaster.View.UI
{
    public enum LeagueType
    {
        None,
        Premier,
        Masters,
        Hardcore
    }
}
