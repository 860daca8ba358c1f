namespace CombatMaster.View.UI
{
    /// <summary>The league a match is played in (the leaderboards keep one per league).</summary>
    public enum LeagueType
    {
        None,
        Premier,
        Masters,
        Hardcore
    }
}
