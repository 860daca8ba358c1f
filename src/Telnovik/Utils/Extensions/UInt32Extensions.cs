/*
 * Holds the ref-uint SafeIncrease and SafeDecrease extensions; their bodies are empty, so the
 * referenced value is left unchanged.
 */
using System.Diagnostics.CodeAnalysis;

namespace Telnovik.Utils.Extensions
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public static class UInt32Extensions
    {
        public static void SafeIncrease(this ref uint @this, uint delta)
        {
        }

        public static void SafeDecrease(this ref uint @this, uint delta)
        {
        }
    }
}
