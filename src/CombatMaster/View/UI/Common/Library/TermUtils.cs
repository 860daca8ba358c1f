/*
 * Both methods pass the key to L.Get and return its result.
 */
namespace CombatMaster.View.UI.Common.Library
{
    public static class TermUtils
    {
        public static string Data(string key) => L.Get(key);

        public static string Flag(string key) => L.Get(key);
    }
}
