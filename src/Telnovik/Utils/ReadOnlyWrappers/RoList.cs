/*
 * Read-only struct view over an IList<T>: indexed reads, searches, Count and enumeration forward
 * to the wrapped list, and mutators throw NotSupportedException. AggressiveInlining asks the JIT
 * to inline these thin forwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Telnovik.Utils.ReadOnlyWrappers
{
    /// <summary>
    /// Read-only view of an IList: changes through it throw NotSupportedException
    /// </summary>
    public readonly struct RoList<T> : IList<T>
    {
        /// <summary>
        /// A default instance holds null, so every forwarded call on it throws
        /// NullReferenceException.
        /// </summary>
        private readonly IList<T> _list;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public RoList(IList<T> list) // Must not be nullable
        {
            _list = list;
        }

        #region Decorator

        public T this[int index]
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get => _list[index];
            // The setter is public, so index assignment compiles and fails only when run.
            set => throw new NotSupportedException("This collection is read-only");
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool Contains(T item) => _list.Contains(item);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int IndexOf(T item) => _list.IndexOf(item);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public IEnumerator<T> GetEnumerator() => _list.GetEnumerator(); // Don't use foreach loops here for GC caused to disposing IEnumerator<T>

        /// <summary>
        /// Insert, RemoveAt, Add, Clear and Remove are explicit interface members, reachable only
        /// through an IList&lt;T&gt; or ICollection&lt;T&gt; reference; casting this struct to
        /// either boxes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void IList<T>.Insert(int index, T item) => throw new NotSupportedException("This collection is read-only");

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void IList<T>.RemoveAt(int index) => throw new NotSupportedException("This collection is read-only");

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void ICollection<T>.Add(T item) => throw new NotSupportedException("This collection is read-only");

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void ICollection<T>.Clear() => throw new NotSupportedException("This collection is read-only");

        /// <summary>
        /// Forwarded because it writes into the caller's array and leaves the list unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void ICollection<T>.CopyTo(T[] array, int arrayIndex) => _list.CopyTo(array, arrayIndex);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        bool ICollection<T>.Remove(T item) => throw new NotSupportedException("This collection is read-only");

        /// <summary>
        /// Calls the wrapped list's generic GetEnumerator, whose result also serves as the
        /// non-generic enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        IEnumerator IEnumerable.GetEnumerator() => _list.GetEnumerator();

        public int Count
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get => _list.Count;
        }

        /// <summary>
        /// Reports true, telling callers that test it before mutating that the throwing members
        /// should not be used.
        /// </summary>
        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get => true;
        }

        #endregion
    }
}
