/*
 * Wraps a raw pointer and an element count in a stack-only view; it stores both but exposes only
 * the length.
 */
using System.Runtime.CompilerServices;

namespace Telnovik.Utils.Runtime
{
    [System.Serializable]
    public readonly unsafe ref struct USpan<T> where T : struct
    {
        private readonly T* _elements;
        private readonly int _length;

        public USpan( T* elements, int length ) : this()
        {
            _elements = elements;
            _length = length;
        }

        public int Length
        {
            [MethodImpl( MethodImplOptions.AggressiveInlining )]
            get { return _length; }
        }
    }
}
