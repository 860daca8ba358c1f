/*
 * Pooled, growable list struct: Rent takes an instance from PoolContainer, Prepare readies its
 * array, Add fills it and Dispose hands it back. Copies of the struct share one array but each
 * keeps its own count, so an Add on a copy is not seen through the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Telnovik.Utils.Extensions;
using UnityEngine.Pool;
using Debug = UnityEngine.Debug;

namespace Telnovik.Utils.Pooling
{
    public struct TempList<T> : IReadOnlyList<T>, IDisposable, IPoolContainer
    {
        private T[] _array;
        private int _count;

        public static TempList<T> Rent(int minCapacity) => PoolContainer<TempList<T>>.RentEmpty(minCapacity);

        public int Count => _count;

        /// <summary>
        /// Indexes are checked only against the array length, not against Count.
        /// </summary>
        public T this[int index]
        {
            get => _array[index];
            set => _array[index] = value;
        }

        /// <summary>
        /// Return to pool
        /// </summary>
        public void Dispose()
        {
            PoolContainer<TempList<T>>.Release(this);
        }

        void IPoolContainer.Prepare(int minCapacity)
        {
            if (_array == null || _array.Length < minCapacity) _array = new T[minCapacity];
            else Array.Clear(_array, 0, _count);
            _count = 0;
        }

        public void Add(T item)
        {
            Debug.Assert(_array != null, "The collection is disposed");

            var array = _array;
            var length = array.Length;

            if (_count < length)
            {
                array[_count] = item;
                _count++;
                return;
            }

            // Capacity doubles, starting at 4 when the array is empty: 0 becomes 4, 4 becomes 8.
            var newLength = length * 2;
            if (newLength < 4) newLength = 4;

            Array.Resize(ref _array, newLength);
            _array[_count] = item;
            _count++;
        }

        // Default implementation for collection-correct works but not zero-allocation
        public IEnumerator<T> GetEnumerator()
        {
            Debug.Assert(_array != null, "The collection is disposed");

            // The iterator runs on a copy of the struct taken when GetEnumerator is called, so
            // items added afterwards are not yielded.
            for (var i = 0; i < _count; i++)
            {
                yield return _array[i];
            }
        }
        
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
