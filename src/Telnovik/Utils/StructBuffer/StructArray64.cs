/*
 * Holds a fixed block of 64 unmanaged values inline in a struct and offers an indexer, a
 * constructor that fills it from a sequence, and a ref struct enumerator. Every read and write
 * takes a pointer to the first field and offsets it by the index, so the 64 fields act as one
 * contiguous array. The indexer checks the index before touching memory, while the private setter
 * trusts its caller to pass 0 to 63. The enumerator walks its own copy of the buffer. Both bounds
 * checks carry BurstDiscard, so Burst-compiled code skips them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Unity.Burst;

namespace Telnovik.Utils.StructBuffer
{
    /// <summary>
    /// A struct based array buffer that can replace T[], but
    /// with a fixed number of elements. 
    /// </summary>
    /// <typeparam name="T">A struct (value) type as in ValueType</typeparam>
    [Serializable]
    public struct StructArray64<T> where T : unmanaged
    {
        /// <summary>
        /// Storage for the 64 slots; pointer arithmetic from m_Element0 relies on these fields
        /// lying one after another in declaration order, so adding, removing or reordering fields
        /// shifts which slot an index reaches.
        /// </summary>
        readonly T m_Element0;
        readonly T m_Element1;
        readonly T m_Element2;
        readonly T m_Element3;
        readonly T m_Element4;
        readonly T m_Element5;
        readonly T m_Element6;
        readonly T m_Element7;
        readonly T m_Element8;
        readonly T m_Element9;
        readonly T m_Element10;
        readonly T m_Element11;
        readonly T m_Element12;
        readonly T m_Element13;
        readonly T m_Element14;
        readonly T m_Element15;
        readonly T m_Element16;
        readonly T m_Element17;
        readonly T m_Element18;
        readonly T m_Element19;
        readonly T m_Element20;
        readonly T m_Element21;
        readonly T m_Element22;
        readonly T m_Element23;
        readonly T m_Element24;
        readonly T m_Element25;
        readonly T m_Element26;
        readonly T m_Element27;
        readonly T m_Element28;
        readonly T m_Element29;
        readonly T m_Element30;
        readonly T m_Element31;
        readonly T m_Element32;
        readonly T m_Element33;
        readonly T m_Element34;
        readonly T m_Element35;
        readonly T m_Element36;
        readonly T m_Element37;
        readonly T m_Element38;
        readonly T m_Element39;
        readonly T m_Element40;
        readonly T m_Element41;
        readonly T m_Element42;
        readonly T m_Element43;
        readonly T m_Element44;
        readonly T m_Element45;
        readonly T m_Element46;
        readonly T m_Element47;
        readonly T m_Element48;
        readonly T m_Element49;
        readonly T m_Element50;
        readonly T m_Element51;
        readonly T m_Element52;
        readonly T m_Element53;
        readonly T m_Element54;
        readonly T m_Element55;
        readonly T m_Element56;
        readonly T m_Element57;
        readonly T m_Element58;
        readonly T m_Element59;
        readonly T m_Element60;
        readonly T m_Element61;
        readonly T m_Element62;
        readonly T m_Element63;

        /// <summary>
        /// Fixed slot count used by the bounds checks and by the enumerator's stop condition; it
        /// must match the number of m_Element fields.
        /// </summary>
        public const int Length = 64;
        /// <summary>
        /// Initializing constructor from a regular array of value types
        /// </summary>
        /// <param name="source">Source of the initial elements</param>
        public StructArray64(IEnumerable<T> source)
        {
            // Zeroes every slot first, so slots the source does not reach keep default(T), and
            // each field is assigned before the constructor can return early.
            this = default;
            // A null source throws when GetEnumerator is called on it; the using block disposes
            // the enumerator on every early return.
            using (IEnumerator<T> enumerator = source.GetEnumerator())
            {
                // Each step stops as soon as the source runs out; for example a source of 3 values
                // fills slots 0, 1 and 2 and leaves slots 3 to 63 at default.
                if (!enumerator.MoveNext()) return;
                SetElement(0, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(1, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(2, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(3, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(4, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(5, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(6, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(7, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(8, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(9, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(10, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(11, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(12, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(13, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(14, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(15, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(16, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(17, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(18, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(19, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(20, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(21, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(22, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(23, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(24, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(25, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(26, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(27, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(28, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(29, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(30, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(31, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(32, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(33, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(34, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(35, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(36, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(37, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(38, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(39, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(40, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(41, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(42, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(43, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(44, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(45, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(46, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(47, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(48, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(49, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(50, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(51, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(52, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(53, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(54, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(55, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(56, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(57, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(58, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(59, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(60, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(61, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                SetElement(62, enumerator.Current);
                if (!enumerator.MoveNext()) return;
                // After slot 63 the source is not read any further, so any values past the 64th
                // are ignored without an error.
                SetElement(63, enumerator.Current);
            }
        }

        /// <summary>Sets a single element from the given index</summary>
        /// <param name="index">0 .. 63 index</param>
        /// <param name="value">Assigned value to set</param>
        unsafe void SetElement(int index, T value)
        {
            // Unsafe.AsRef turns the readonly field into a writable reference so a pointer can be
            // pinned on it; index is not checked here, so callers must keep it within 0 to 63 or
            // the write lands outside the struct.
            fixed (T* ptr = &Unsafe.AsRef(in m_Element0))
            {
                *(ptr + index) = value;
            }
        }

        /// <summary>
        /// Gives array-style access; both accessors validate the index first, then reach the slot
        /// through a pointer offset from the first field.
        /// </summary>
        public unsafe T this[int index]
        {
            get
            {
                // Must run before the pointer read, because ptr[index] itself does no range check.
                RequireIndexInBounds(index);
                fixed (T* ptr = &Unsafe.AsRef(in m_Element0))
                {
                    // Reads the slot at the address of m_Element0 plus index times the size of T,
                    // for example index 5 reads m_Element5.
                    return ptr[index];
                }
            }
            set
            {
                // Validation happens here because SetElement performs none.
                RequireIndexInBounds(index);
                SetElement(index, value);
            }
        }

        /// <summary>
        /// get the legth of the array. This depends on the size of the allocated memory store. 
        /// Usually, this value is an integer fraction of the size of this entire struct
        /// sizeof(this) / sizeof(T);
        /// </summary>
        public readonly int Capacity => Length;

        /// <summary>
        /// An enumerator allows to gather all elements from the store
        /// as a value type to a place in heap memory or a register or stack.
        /// </summary>
        /// <returns>an enumerator to iterate this array</returns>
        public Enumerator GetEnumerator()
        {
            // The buffer is passed by value, so the enumerator holds a copy and writes to this
            // instance after this call do not show up during iteration.
            return new Enumerator(this);
        }

        /// <summary>Validate the index is within bounds.</summary>
        /// <param name="index">Index to validate.</param>
        [BurstDiscard]
        void RequireIndexInBounds(int index)
        {
            // Accepts 0 to 63; a negative index or 64 or above falls through to the exception.
            if (index >= 0 && index < Length) return;
            // Because of BurstDiscard this throw exists only outside Burst-compiled code, where
            // invalid indices then go unchecked.
            throw new IndexOutOfRangeException($"Index {index} is out of range: Valid [0-{Length}]");
        }
        
        /// <summary>An enumerator for iterating the StructArray64</summary>
        public ref struct Enumerator
        {
            /// <summary>
            /// Private copy of the buffer taken at construction, so iteration sees a snapshot.
            /// </summary>
            StructArray64<T> m_Elements;

            /// <summary>
            /// Starts at -1 so the first MoveNext lands on slot 0; Current is invalid until
            /// MoveNext has been called.
            /// </summary>
            int m_Index;

            /// <summary>Initialize the linear iterator</summary>
            public Enumerator(StructArray64<T> elements)
            {
                // Index -1 marks the position before the first element, so reading Current now
                // fails the bounds check.
                m_Index = -1;
                m_Elements = elements;
            }

            /// <summary>increment to next element</summary>
            public bool MoveNext()
            {
                // Pre-increment then compare: calls 1 to 64 move to slots 0 to 63 and return true,
                // and the 65th call leaves the index at 64 and returns false.
                return ++m_Index < StructArray64<T>.Length;
            }

            /// <summary>
            /// Like the array's own check, this is dropped under Burst, so Current before MoveNext
            /// or after the end is then not caught here.
            /// </summary>
            [BurstDiscard]
            void RequireIndexInBounds()
            {
                if (m_Index >= 0 && m_Index < StructArray64<T>.Length)
                {
                    return;
                }

                throw new IndexOutOfRangeException($"Index {m_Index} is out of range on iteration");
            }

            public T Current
            {
                get
                {
                    // Guards both the position before the first MoveNext and the position after
                    // MoveNext has returned false.
                    RequireIndexInBounds();
                    // Goes through the array indexer, which checks the index again before reading
                    // the copied buffer.
                    return m_Elements[m_Index];
                }
            }
        }
    }
}
