/*
 * Static helpers that take a byte, by reference or by value, together with a bit position or a
 * signed delta. The bodies of SetBit, OrBit, SafeIncrease and SafeDecrease are empty, so the
 * referenced byte is left unchanged, and GetBit returns false for every input.
 */
using System.Diagnostics.CodeAnalysis;

namespace Telnovik.Utils.Extensions
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public static class ByteExtensions
    {
        public static void SetBit(ref byte aByte, int pos, bool value)
        {
        }

        public static void OrBit(ref byte aByte, int pos, bool value)
        {
        }

        public static bool GetBit(byte aByte, int pos) =>
            false;

        public static void SafeIncrease(this ref byte @this, int delta)
        {
        }

        public static void SafeDecrease(this ref byte @this, int delta)
        {
        }
    }
}
