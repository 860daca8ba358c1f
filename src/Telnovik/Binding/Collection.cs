/*
 * Wraps any sequence as a list of objects, and a null sequence as an empty list. ToList keeps only
 * the items of the asked type and drops the rest.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Telnovik.Binding
{
    public class Collection
    {
        public Collection(IEnumerable items) => Items = items == null ? new List<object>() : items.Cast<object>().ToList();

        public List<object> Items { get; }

        public int Length => Items.Count;

        public object this[int index] => Items[index];

        public List<T> ToList<T>() => Items.OfType<T>().ToList();
    }
}
