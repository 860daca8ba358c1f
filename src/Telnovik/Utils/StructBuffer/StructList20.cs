using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Unity.Burst;

namespace Telnovik.Utils.StructBuffer
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public partial struct StructList20<T> where T : unmanaged
    {
        /// <summary>
        /// The indexer treats the start of the struct as a T array, so the element fields must stay
        /// first and in order. Pack = 1 places m_Version and m_Length directly after them.
        /// </summary>
        readonly T m_Element0, m_Element1, m_Element2, m_Element3, m_Element4, m_Element5, m_Element6, m_Element7, m_Element8, m_Element9, m_Element10, m_Element11, m_Element12, m_Element13, m_Element14, m_Element15, m_Element16, m_Element17, m_Element18, m_Element19;
        /// <summary>
        /// Bumped by every Add, Insert, RemoveAt and Clear so that open enumerators detect the
        /// change. Writes through the indexer do not bump it.
        /// </summary>
        int m_Version;
        int m_Length;
        public const int Capacity = 20;

        /// <summary>
        /// Unchecked because Insert writes slot Count, which the indexer would reject. The index
        /// must be in 0..19.
        /// </summary>
        unsafe void SetElement(int index, T value) {
            fixed (void* listPtr = &this)
            {
                ((T*)listPtr)[index] = value;
            }
        }
        public unsafe T this[int index]
        {
            get
            {
                // Only 0..Count-1 is reachable. Burst strips this check, so Burst code must bound
                // the index itself.
                RequireIndexInBounds(index);
                fixed (void* listPtr = &this)
                {
                    return ((T*)listPtr)[index];
                }
            }
            set
            {
                RequireIndexInBounds(index);
                SetElement(index, value);
            }
        }
        /// <summary>
        /// Gets the number of elements in the list.
        /// </summary>
        /// <value>The number of elements in this list.</value>
        public int Count
        {
            get {
                return m_Length;
            }
        }

        /// <summary>
        /// Gets the number of elements that the list can contain. This number is always 20.
        /// </summary>
        /// <value>The maximum fixed number of elements that this list can contain.</value>
        public int MaxCount
        {
            get {
                return Capacity;
            }
        }

        /// <summary>
        /// Gets an enumerator for this list.
        /// </summary>
        /// <returns>An enumerator for this list.</returns>
        [UnscopedRef]
        public Enumerator GetEnumerator()
        {
            // The enumerator holds a ref to this list, so it cannot outlive the variable it was
            // taken from.
            return new Enumerator(ref this);
        }
        /// <summary>
        /// Gets a value indicating whether an element is in the list.
        /// </summary>
        /// <param name="val">The element to look for.</param>
        /// <returns>True if the element is in the list.</returns>
        public bool Contains(T val)
        {
            for (int i = 0; i < Count; i++)
                if (val.Equals(this[i]))
                    return true;

            return false;
        }

        /// <summary>
        /// Adds an element to the end of the list.
        /// </summary>
        /// <param name="item">The value to add.</param>
        public void Add(T item)
        {
            // Burst strips this check, so Burst code must test Count < Capacity before adding.
            RequireNotFull();
            SetElement(m_Length++, item);
            m_Version++;
        }

        /// <summary>
        /// Removes all elements of this list.
        /// </summary>
        /// <remarks>Does not change the capacity of the list.</remarks>
        public void Clear()
        {
            // Old values stay in storage but cannot be reached, since every read is bounded by
            // Count.
            m_Length = 0;
            m_Version++;
        }

        /// <summary>
        /// Inserts an element into this list at the given index.
        /// </summary>
        /// <param name="index">The position at which to insert the element.</param>
        /// <param name="value">The value to add.</param>
        public void Insert(int index, T value)
        {
            RequireNotFull();
            // index == Count is allowed and appends; any other index must be below Count.
            if (index != Count)
                RequireIndexInBounds(index);

            // Shifts from the end backwards so each value is copied before it is overwritten.
            // Example: with Count 3, Insert(1, x) moves [2] to [3], then [1] to [2], then writes x
            // at [1].
            for (int pos = Count; pos > index; pos--)
            {
                SetElement(pos, this[pos - 1]);
            }

            SetElement(index, value);
            m_Length++;
            m_Version++;
        }

        /// <summary>
        /// Removes an element from this list at the specified index.
        /// </summary>
        /// <param name="index">The index at which to remove the element.</param>
        public void RemoveAt(int index)
        {
            RequireIndexInBounds(index);

            // Shifts later elements down one slot, and the old last slot keeps a stale copy past
            // the new Count. Example: with Count 4, RemoveAt(1) moves [2] to [1] and [3] to [2].
            for (int i = index; i < Count - 1; i++)
                SetElement(i, this[i + 1]);

            m_Length--;
            m_Version++;
        }

        /// <summary>
        /// Removes a range of elements from the list.
        /// </summary>
        /// <param name="index">The start index of the range to remove.</param>
        /// <param name="count">The count of elements to remove.</param>
        public void RemoveRange(int index, int count)
        {
            // Removes at the same index each time because the next element shifts into it. A count
            // of zero or less removes nothing, and running past Count throws after some elements
            // are already gone.
            for (int i = 0; i < count; i++)
                RemoveAt(index);
        }



        /// <summary>
        /// Throws if the preconditions of <see cref="Add"/> are not met.
        /// </summary>
        [BurstDiscard]
        public void RequireNotFull()
        {
            if (m_Length == Capacity)
                throw new InvalidOperationException("Attempting to add an element to a list that is already at capacity. List length is " + Count);
        }

        /// <summary>
        /// Throws if index is is out of bounds.
        /// </summary>
        /// <param name="index">The index to test.</param>
        [BurstDiscard]
        void RequireIndexInBounds(int index)
        {
            if (index < 0 || index >= Count)
                throw new IndexOutOfRangeException("Index " + index + " is out of range in list(20) of '" + Count + "' Length.");
        }

        /// <summary>
        /// Enumerator for the values of a StructList.
        /// </summary>
        public ref struct Enumerator
        {
            readonly ref StructList20<T> m_List;
            int m_Index;
            readonly int m_OriginalVersion;
            readonly int m_Length;

            /// <summary>
            /// Initializes a new instance of the Enumerator struct.
            /// </summary>
            /// <param name="list">The list, read in place.</param>
            public Enumerator(ref StructList20<T> list)
            {
                m_List = ref list;
                m_OriginalVersion = list.m_Version;
                // The length is fixed at creation. Any change to it also changes the version,
                // which MoveNext rejects.
                m_Length = list.Count;
                m_Index = -1;
            }

            /// <summary>
            /// Test whether there are more elements. When this method returns true, it also
            /// advances the Enumerator to the next element of the list.
            /// </summary>
            /// <returns>True whether there are more elements in this enumeration.</returns>
            public bool MoveNext()
            {
                RequireVersionMatch();
                m_Index++;
                return m_Index < m_Length;
            }

            /// <summary>
            /// Throws if the version of this instance does not match the version of the underlying list.
            /// </summary>
            [BurstDiscard]
            public void RequireVersionMatch()
            {
                if (m_List.m_Version != m_OriginalVersion)
                    throw new InvalidOperationException("Attempting to use Enumerator after a change to length or capacity.");
            }

            /// <summary>
            /// Throws if the current index is out of bounds.
            /// </summary>
            [BurstDiscard]
            void RequireIndexInBounds()
            {
                if (m_Index < 0 || m_Index >= m_Length)
                    throw new InvalidOperationException("Attempting to get current item while index is out of bounds.");
            }

            public T Current
            {
                get
                {
                    RequireIndexInBounds();
                    // The version is not checked here, only the index.
                    return m_List[m_Index];
                }
            }
        }
    }
}
