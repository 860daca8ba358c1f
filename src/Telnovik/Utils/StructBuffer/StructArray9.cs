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
    public struct StructArray9<T> where T : unmanaged
    {
        /// <summary>
        /// Elements are addressed by pointer offset from m_Element0, so these fields must stay
        /// contiguous and in index order, with no other field between them.
        /// </summary>
        T m_Element0;
        T m_Element1;
        T m_Element2;
        T m_Element3;
        T m_Element4;
        T m_Element5;
        T m_Element6;
        T m_Element7;
        T m_Element8;

        public const int SLength = 9;
        
        /// <summary>
        /// Initializing constructor from a regular array of value types
        /// </summary>
        /// <param name="source">Source of the initial elements</param>
        public StructArray9(IEnumerable<T> source)
        {
            // Every field must be assigned before SetElement can be called on this; this also
            // leaves unfilled slots at default.
            this = default;
            using (IEnumerator<T> enumerator = source.GetEnumerator())
            {
                // A shorter source leaves the remaining slots at default, and items past the ninth
                // are never read. A null source throws on GetEnumerator.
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
            }
        }

        /// <summary>Sets a single element from the given index</summary>
        /// <param name="index">0 .. 8 index</param>
        /// <param name="value">Assigned value to set</param>
        unsafe void SetElement(int index, T value)
        {
            // There is no bounds check here, so callers must pass 0..8. The constructor passes
            // constants and the indexer checks first.
            fixed (T* ptr = &m_Element0)
            {
                *(ptr + index) = value;
            }
        }

        public unsafe T this[int index]
        {
            get
            {
                // Burst strips this check, so Burst-compiled callers must keep the index in 0..8
                // themselves.
                RequireIndexInBounds(index);
                fixed (T* ptr = &m_Element0)
                {
                    return ptr[index];
                }
            }
            set
            {
                RequireIndexInBounds(index);
                SetElement(index, value);
            }
        }

        /// <summary>
        /// get the legth of the array. This depends on the size of the allocated memory store. 
        /// Usually, this value is an integer fraction of the size of this entire struct
        /// </summary>
        public int Length => SLength;

        /// <summary>
        /// An enumerator allows to gather all elements from the store
        /// as a value type to a place in heap memory or a register or stack.
        /// </summary>
        /// <returns>an enumerator to iterate this array</returns>
        public Enumerator GetEnumerator()
        {
            // The array is copied into the enumerator, so writes made after this call are not seen
            // by the iteration.
            return new Enumerator(this);
        }

        /// <summary>Validate the index is within bounds.</summary>
        /// <param name="index">Index to validate.</param>
        [BurstDiscard]
        void RequireIndexInBounds(int index)
        {
            if (index >= 0 && index < SLength) return;
            throw new IndexOutOfRangeException($"Index {index} is out of range: Valid [0..{SLength}]");
        }

        /// <summary>An enumerator for iterating the StructArray9</summary>
        public ref struct Enumerator
        {
            StructArray9<T> m_Elements;

            int m_Index;

            /// <summary>Initialize the linear iterator</summary>
            public Enumerator(StructArray9<T> elements)
            {
                // Starts before the first slot, so Current throws until MoveNext has been called
                // once.
                m_Index = -1;
                m_Elements = elements;
            }

            /// <summary>increment to next element</summary>
            public bool MoveNext()
            {
                // Always walks all nine slots, whether or not they were ever set.
                return ++m_Index < StructArray9<T>.SLength;
            }

            [BurstDiscard]
            void RequireIndexInBounds()
            {
                if (m_Index >= 0 && m_Index < StructArray9<T>.SLength)
                {
                    return;
                }

                throw new IndexOutOfRangeException($"Index {m_Index} is out of range on iteration");
            }

            public T Current
            {
                get
                {
                    RequireIndexInBounds();
                    return m_Elements[m_Index];
                }
            }
        }
    }
}
