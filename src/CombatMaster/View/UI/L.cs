/*
 * Returns the key itself as the display text.
 */
namespace CombatMaster.View.UI
{
    public static class L
    {
        public static string Get(string key) => key;
    }
}
