/*
 * Helpers for zero ints: OrDefault swaps zero for the fallback, so 0.OrDefault(5) is 5 and
 * 3.OrDefault(5) is 3.
 */
namespace CombatMaster.View
{
    public static class IntExtensions
    {
        public static bool IsZero(this int value) => value == 0;

        public static int OrDefault(this int value, int fallback) => value == 0 ? fallback : value;
    }
}
