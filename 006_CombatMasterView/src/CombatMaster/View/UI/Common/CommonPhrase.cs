namespace CombatMaster.View.UI.Common
{
    /// <summary>Phrases the lobby's texts share.</summary>
    public static class CommonPhrase
    {
        public static string NoneText => L.Get("None");

        /// <summary>An invisible separator, joining texts without a visible mark.</summary>
        public const string Invisible = "\u2063";
    }
}
