/*
 * Read-only struct view over an IDictionary: lookups, Count and enumeration forward to the wrapped
 * dictionary, while mutators throw. A Dictionary converts implicitly, so one can be passed
 * wherever this view is expected.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Telnovik.Utils.ReadOnlyWrappers
{
    /// <summary>
    /// Read-only view of an IDictionary: changes through it throw NotSupportedException (NSE)
    /// </summary>
    public struct RoDict<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private IDictionary<TKey, TValue> _dict;

        /// <summary>
        /// Wraps the same dictionary without copying its entries.
        /// </summary>
        public static implicit operator RoDict<TKey, TValue>(Dictionary<TKey, TValue> dict) => new(dict);

        public RoDict(IDictionary<TKey, TValue> dict)
        {
            _dict = dict;
        }

        // Allow foreach-loop without heap allocation
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => _dict.GetEnumerator();

        #region Decorator

        /// <summary>
        /// The getter forwards to the wrapped indexer; the setter stays public, so assignment
        /// compiles and fails only at runtime.
        /// </summary>
        public TValue this[TKey key]
        {
            get => _dict[key];
            set => throw new NotSupportedException("This collection is read-only");
        }

        /// <summary>
        /// Keys and Values are the wrapped dictionary's own collections, returned without a
        /// read-only wrapper.
        /// </summary>
        public ICollection<TKey> Keys => _dict.Keys;
        public ICollection<TValue> Values => _dict.Values;
        /// <summary>
        /// Mutators are explicit interface members, callable only through an IDictionary or
        /// ICollection reference, where they throw.
        /// </summary>
        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item) => throw new NotSupportedException("This collection is read-only");

        void ICollection<KeyValuePair<TKey, TValue>>.Clear() => throw new NotSupportedException("This collection is read-only");

        public bool Contains(KeyValuePair<TKey, TValue> item) => _dict.Contains(item);

        /// <summary>
        /// CopyTo writes into the caller's array, not into the dictionary, so it forwards instead
        /// of throwing.
        /// </summary>
        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) => _dict.CopyTo(array, arrayIndex);

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item) => throw new NotSupportedException("This collection is read-only");

        public int Count => _dict.Count;
        public bool IsReadOnly => true;

        void IDictionary<TKey, TValue>.Add(TKey key, TValue value) => throw new NotSupportedException("This collection is read-only");

        public bool ContainsKey(TKey key) => _dict.ContainsKey(key);

        bool IDictionary<TKey, TValue>.Remove(TKey key) => throw new NotSupportedException("This collection is read-only");

        public bool TryGetValue(TKey key, out TValue value) => _dict.TryGetValue(key, out value);

        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)_dict).GetEnumerator();

        #endregion
    }
}
