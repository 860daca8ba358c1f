/*
 * A fixed buffer of ten unmanaged values stored inline as ten fields, so it copies by value and
 * can sit inside other structs. Slots are reached by index through a pointer to the first field.
 * The constructor copies up to ten items and pads the rest with the first one. The indexer checks
 * bounds outside Burst, and the ref-struct Enumerator walks a copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Unity.Burst;


namespace Telnovik.Utils.StructBuffer
{
    [Serializable]
    public unsafe struct StructArray10<T> where T : unmanaged
    {
        /// <summary>
        /// The pointer math relies on these ten fields lying next to each other in order, which
        /// holds because structs have sequential layout by default. SetElement writes them despite
        /// readonly.
        /// </summary>
        private readonly T m_Element0;
        private readonly T m_Element1;
        private readonly T m_Element2;
        private readonly T m_Element3;
        private readonly T m_Element4;
        private readonly T m_Element5;
        private readonly T m_Element6;
        private readonly T m_Element7;
        private readonly T m_Element8;
        private readonly T m_Element9;
    
        
        public const int LENGTH = 10;
        
        public StructArray10(IEnumerable<T> source)
        {
            // All fields must be assigned before SetElement, an instance method, can be called.
            this = default;
            var cur = 0;
            // A null source throws here. Reading stops after the tenth item, so the rest of the
            // sequence is never enumerated.
            foreach (var element in source)
            {
                SetElement(cur, element);
                cur++;
                
                if (cur >= LENGTH)
                {
                    break;
                }
            }

            var fillWith = m_Element0;
            // cur > 0 skips padding for an empty source, which stays all default. Example: source
            // {5, 7, 9} gives 5, 7, 9, then 5 in slots 3 to 9.
            while (cur < LENGTH && cur > 0)
            {
                SetElement(cur, fillWith);
                cur++;
            }
        }

        /// <summary>
        /// Capacity and Length are both the constant 10; the number of filled slots is not kept.
        /// </summary>
        public int Capacity => LENGTH;


        /// <summary>
        /// No bounds check here, so callers pass 0 to 9. Unsafe.AsRef turns the readonly field into
        /// a writable reference, whose address is pinned while writing.
        /// </summary>
        private void SetElement(int index, T value)
        {
            fixed (T* ptr = &Unsafe.AsRef(in m_Element0))
            {
                ptr[index] = value;
            }
        }

        /// <summary>
        /// Get and set both check the index first. Out of range throws IndexOutOfRangeException,
        /// except in Burst-compiled code, where calls to [BurstDiscard] methods are removed.
        /// </summary>
        public T this[int index]
        {
            get
            {
                RequireIndexInBounds(index);
                fixed (T* ptr = &Unsafe.AsRef(in m_Element0))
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


        public int Length => LENGTH;

        /// <summary>
        /// The enumerator receives a copy of the buffer, so writes made during a foreach do not
        /// show in it.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }


        [BurstDiscard]
        private void RequireIndexInBounds(int index)
        {
            if (index >= 0 && index < LENGTH) return;
            throw new IndexOutOfRangeException($"Index {index} is out of range: Valid [0..{LENGTH - 1}]");
        }

        
        /// <summary>
        /// A ref struct: it stays on the stack and cannot be boxed or stored in a class field.
        /// </summary>
        public ref struct Enumerator
        {
            private StructArray10<T> m_Elements;
            private int m_Index;
            
            public Enumerator(StructArray10<T> elements)
            {
                m_Elements = elements;
                m_Index = -1;
            }

            /// <summary>
            /// Trace: the first call moves -1 to 0 and returns true. Each later call adds one, so
            /// indexes 0 to 9 are visited, and the call that reaches 10 returns false. One more
            /// call throws, because the check sees 10.
            /// </summary>
            public bool MoveNext()
            {
                if (m_Index == -1)
                {
                    m_Index = 0;
                    return true;
                }

                RequireIndexInBounds();

                m_Index++;

                return m_Index < LENGTH;
            }


            [BurstDiscard]
            private void RequireIndexInBounds()
            {
                if (m_Index < 0 || m_Index >= LENGTH)
                    throw new IndexOutOfRangeException($"Index {m_Index} is out of range on iteration");
            }

            /// <summary>
            /// Before the first MoveNext the index is -1 and the check throws. The read goes
            /// through the copy's indexer, which checks again.
            /// </summary>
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
