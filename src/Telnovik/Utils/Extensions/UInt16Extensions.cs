/*
 * Holds the ref-ushort SafeIncrease and SafeDecrease extensions; their bodies are empty, so the
 * referenced value is left unchanged.
 */
using System.Diagnostics.CodeAnalysis;

namespace Telnovik.Utils.Extensions
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public static class UInt16Extensions
    {
        public static void SafeIncrease(this ref ushort @this, ushort delta)
        {
        }

        public static void SafeDecrease(this ref ushort @this, ushort delta)
        {
        }
    }
}
