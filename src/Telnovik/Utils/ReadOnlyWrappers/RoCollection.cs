/*
 * Read-only struct view over an ICollection<T>: reads and CopyTo forward to the wrapped collection
 * and every mutator throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Telnovik.Utils.ReadOnlyWrappers
{
    // Requires inheriting from closed interface to safely use foreach loop allocation with struct-wrapper
    public readonly struct RoCollection<T> : ICollection<T>
    {
        /// <summary>
        /// Holds the given reference, so later changes to the wrapped collection show through; a
        /// default instance holds null and any forwarded call on it then throws
        /// NullReferenceException.
        /// </summary>
        private readonly ICollection<T> _decoratedCollection;

        public RoCollection(ICollection<T> decoratedCollection)
        {
            _decoratedCollection = decoratedCollection;
        }

        #region Decorator

        /// <summary>
        /// The wrapped collection's enumerator is handed back as an IEnumerator&lt;T&gt; interface
        /// reference.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _decoratedCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _decoratedCollection.GetEnumerator();
        }

        public void Add(T item)
        {
            throw new NotSupportedException("This collection is read-only");
        }

        public void Clear()
        {
            throw new NotSupportedException("This collection is read-only");
        }

        public bool Contains(T item)
        {
            return _decoratedCollection.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _decoratedCollection.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            throw new NotSupportedException("This collection is read-only");
        }

        public int Count => _decoratedCollection.Count;

        /// <summary>
        /// Reports true so callers that test IsReadOnly before mutating can tell that the mutators
        /// throw.
        /// </summary>
        public bool IsReadOnly => true;

        #endregion
    }
}
