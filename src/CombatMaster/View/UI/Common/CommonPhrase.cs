/*
 * Holds the localized "None" text and a one-character invisible string constant.
 */
namespace CombatMaster.View.UI.Common
{
    public static class CommonPhrase
    {
        public static string NoneText => L.Get("None");

        public const string Invisible = "\u2063";
    }
}
