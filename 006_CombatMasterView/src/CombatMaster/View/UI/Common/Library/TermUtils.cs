namespace CombatMaster.View.UI.Common.Library
{
    /// <summary>Localized terms: data texts ("term.…") and flag texts ("toast.…").</summary>
    public static class TermUtils
    {
        public static string Data(string key) => L.Get(key);

        public static string Flag(string key) => L.Get(key);
    }
}
