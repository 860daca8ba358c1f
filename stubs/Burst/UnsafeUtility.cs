// Stand-in for Unity.Collections.LowLevel.Unsafe (Unity's Collections package, not rebuilt): the one member the
// game uses, the address of a value, the same as Unity's on a variable the caller keeps in place.
namespace Unity.Collections.LowLevel.Unsafe
{
    public static unsafe class UnsafeUtility
    {
        public static void* AddressOf<T>(ref T output) where T : struct => System.Runtime.CompilerServices.Unsafe.AsPointer(ref output);
    }
}
