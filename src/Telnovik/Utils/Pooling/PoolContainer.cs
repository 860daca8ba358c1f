/*
 * Keeps one static stack of spare containers per T. RentEmpty pops one or makes a new one and
 * always calls Prepare, so every rented container starts emptied. After Release the caller must
 * stop using the item, since the next rent may hand it out.
 */
using System.Collections.Generic;

namespace Telnovik.Utils.Pooling
{
    public static class PoolContainer<T> where T : IPoolContainer, new()
    {
        private static readonly Stack<T> Free = new Stack<T>();

        public static T RentEmpty(int minCapacity)
        {
            var item = Free.Count > 0 ? Free.Pop() : new T();
            item.Prepare(minCapacity);
            return item;
        }

        public static void Release(T item)
        {
            Free.Push(item);
        }
    }
}
