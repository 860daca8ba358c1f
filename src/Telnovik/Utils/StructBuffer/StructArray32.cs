/*
 * Keeps thirty-two unmanaged values inline in a single struct. It addresses them as a T pointer
 * pinned at the first field, so no separate array is allocated. The sequence constructor, the
 * indexer and the nested Enumerator all share that pointer view. Bounds checks carry BurstDiscard
 * and are stripped from Burst-compiled code, which leaves index validity to the caller there.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Unity.Burst;


namespace Telnovik.Utils.StructBuffer
{
    [Serializable]
    public unsafe struct StructArray32<T> where T : unmanaged
    {
        /// <summary>
        /// m_Element0 is the base of the pointer view, so the thirty-two fields through m_Element31
        /// must stay contiguous in declaration order.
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
        private readonly T m_Element10;
        private readonly T m_Element11;
        private readonly T m_Element12;
        private readonly T m_Element13;
        private readonly T m_Element14;
        private readonly T m_Element15;
        private readonly T m_Element16;
        private readonly T m_Element17;
        private readonly T m_Element18;
        private readonly T m_Element19;
        private readonly T m_Element20;
        private readonly T m_Element21;
        private readonly T m_Element22;
        private readonly T m_Element23;
        private readonly T m_Element24;
        private readonly T m_Element25;
        private readonly T m_Element26;
        private readonly T m_Element27;
        private readonly T m_Element28;
        private readonly T m_Element29;
        private readonly T m_Element30;
        private readonly T m_Element31;

    
        
        public const int Length = 32;
        
        public StructArray32(IEnumerable<T> source)
        {
            // The struct starts all default, so SetElement can run in the constructor and an empty
            // source leaves thirty-two default slots.
            this = default;
            var cur = 0;
            foreach (var element in source)
            {
                SetElement(cur, element);
                cur++;
                
                // Reading stops after thirty-two items, and any further items in the source are
                // never enumerated.
                if (cur >= Length)
                {
                    break;
                }
            }

            // Padding repeats slot 0, so a five-item source fills slots 5 to 31 with its first
            // item. When cur is 0 no padding happens.
            var fillWith = m_Element0;
            while (cur < Length && cur > 0)
            {
                SetElement(cur, fillWith);
                cur++;
            }
        }


        private void SetElement(int index, T value)
        {
            // The pin holds for the single write. Unsafe.AsRef makes the readonly field writable.
            // Callers must keep index in 0..31, because nothing here checks it.
            fixed (T* ptr = &Unsafe.AsRef(in m_Element0))
            {
                ptr[index] = value;
            }
        }

        public T this[int index]
        {
            get
            {
                // In managed code, validating before the pointer read keeps an index like 32 from
                // touching memory past m_Element31.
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

        /// <summary>
        /// A readonly member, so no defensive copy is made when it is called on a readonly
        /// instance.
        /// </summary>
        public readonly int Capacity => Length;

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }


        [BurstDiscard]
        private void RequireIndexInBounds(int index)
        {
            if (index >= 0 && index < Length) return;
            throw new IndexOutOfRangeException($"Index {index} is out of range: Valid [0..{Length - 1}]");
        }

        
        /// <summary>
        /// Iterates over a by-value copy of the thirty-two slots. It is a ref struct, so it cannot
        /// be boxed or outlive the stack frame.
        /// </summary>
        public ref struct Enumerator
        {
            private StructArray32<T> m_Elements;
            private int m_Index;
            
            public Enumerator(StructArray32<T> elements)
            {
                m_Elements = elements;
                m_Index = -1;
            }

            public bool MoveNext()
            {
                if (m_Index == -1)
                {
                    // The first call lands on slot 0 and returns true without a bounds check.
                    m_Index = 0;
                    return true;
                }

                // Once m_Index has reached 32, any further call throws instead of returning false
                // again.
                RequireIndexInBounds();

                m_Index++;

                return m_Index < Length;
            }


            [BurstDiscard]
            private void RequireIndexInBounds()
            {
                if (m_Index < 0 || m_Index >= Length)
                    throw new IndexOutOfRangeException($"Index {m_Index} is out of range on iteration");
            }

            public T Current
            {
                get
                {
                    // Throws if read before the first MoveNext, while m_Index is still -1.
                    RequireIndexInBounds();
                    return m_Elements[m_Index];
                }
            }
        }
    }
}
