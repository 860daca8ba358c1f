/*
 * Holds exactly three values of T inline in one value type, with no heap array, and reaches each
 * slot by a ref offset from the first field. The constructor fills the slots from a sequence, the
 * indexer and SetElement read and write them, and the nested Enumerator walks a copy of the struct
 * for foreach. Bounds checks carry BurstDiscard, so Burst-compiled code drops them and only
 * managed code throws on a bad index. Equality and hashing work element by element in index order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Unity.Burst;


namespace Telnovik.Utils.StructBuffer
{
    [Serializable]
    public partial struct StructArray3<T> where T : struct
    {
        /// <summary>
        /// SetElement and the indexer reach m_Element1 and m_Element2 as offsets 1 and 2 from this
        /// field, so these three fields must keep this order and type.
        /// </summary>
        internal readonly T m_Element0;
        internal readonly T m_Element1;
        internal readonly T m_Element2;
    
        
        public const int Length = 3;
        
        public StructArray3(IEnumerable<T> source)
        {
            // Assigning default first lets SetElement be called before every field is assigned. It
            // also leaves all slots zeroed when the source is empty.
            this = default;
            var cur = 0;
            foreach (var element in source)
            {
                SetElement(cur, element);
                cur++;
                
                // Items after the third are ignored.
                if (cur >= Length)
                {
                    break;
                }
            }

            // A short source is padded with copies of slot 0, so {7, 8} gives [7, 8, 7]. With an
            // empty source cur stays 0, the loop is skipped and every slot stays default.
            var fillWith = m_Element0;
            while (cur < Length && cur > 0)
            {
                SetElement(cur, fillWith);
                cur++;
            }
        }

        public int Capacity => Length;


        private void SetElement(int index, T value)
        {
            // Unsafe.AsRef drops the readonly of the in reference so the field can be written.
            // There is no bounds check here, so callers must pass an index from 0 to 2.
            Unsafe.Add(ref Unsafe.AsRef(in m_Element0), index) = value;
        }

        public T this[int index]
        {
            get
            {
                RequireIndexInBounds(index);
                return Unsafe.Add(ref Unsafe.AsRef(in m_Element0), index);
            }
            set
            {
                RequireIndexInBounds(index);
                SetElement(index, value);
            }
        }


        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        public T[] ToArray()
        {
            var array = new T[Length];
            for (var index = 0; index < array.Length; ++index)
                array[index] = this[index];

            return array;
        }

        public override int GetHashCode()
        {
            var num = 0;
            for (var index = 0; index < Length; ++index)
                num = unchecked((int)(((long)(num * 397) ^ (long)this[index].GetHashCode()) & uint.MaxValue));

            return num;
        }

        [BurstDiscard]
        public void RequireIndexInBounds(int index)
        {
            if (index >= 0 && index < Length) return;
            throw new IndexOutOfRangeException($"Index {index} is out of range: Valid [0..{Length - 1}]");
        }

        public bool Equals(StructArray3<T> other)
        {
            for (var i = 0; i < Length; ++i)
            {
                if (!this[i].Equals(other[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            return obj is StructArray3<T> other && Equals(other);
        }


        public static bool operator ==(StructArray3<T> left, StructArray3<T> right) => left.Equals(right);
        public static bool operator !=(StructArray3<T> left, StructArray3<T> right) => !left.Equals(right);


        /// <summary>
        /// As a ref struct it lives only on the stack. It holds its own copy of the array, so
        /// writes to the original during a foreach are not seen.
        /// </summary>
        public ref struct Enumerator
        {
            private StructArray3<T> m_Elements;
            private int m_Index;
            
            public Enumerator(StructArray3<T> elements)
            {
                m_Elements = elements;
                m_Index = -1;
            }

            public bool MoveNext()
            {
                // The first call only steps onto slot 0. Because Length is above zero, it can
                // return true without a check.
                if (m_Index == -1)
                {
                    m_Index = 0;
                    return true;
                }

                // After MoveNext has returned false, m_Index equals Length, so a further call
                // throws here in managed code.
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
                    // Reading Current before the first MoveNext, or after MoveNext has returned
                    // false, throws.
                    RequireIndexInBounds();
                    return m_Elements[m_Index];
                }
            }
        }
    }
}
