namespace CombatMaster.View.UI
{
    /// <summary>A localized text by its key; the key itself while no localization gives it.</summary>
    public static class L
    {
        public static string Get(string key) => key;
    }
}
