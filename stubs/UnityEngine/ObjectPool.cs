// Stand-in for UnityEngine.Pool.ObjectPool (Unity's engine, not rebuilt): objects made by the create function, given
// out and taken back, a released one given out again before a new one is made.
using System;
using System.Collections.Generic;

namespace UnityEngine.Pool
{
    public class ObjectPool<T> where T : class
    {
        private readonly Stack<T> _free = new();
        private readonly Func<T> _create;
        private readonly Action<T> _onGet;
        private readonly Action<T> _onRelease;

        public ObjectPool(Func<T> createFunc, Action<T> actionOnGet = null, Action<T> actionOnRelease = null)
        {
            _create = createFunc;
            _onGet = actionOnGet;
            _onRelease = actionOnRelease;
        }

        public T Get()
        {
            var item = _free.Count > 0 ? _free.Pop() : _create();
            _onGet?.Invoke(item);
            return item;
        }

        public void Release(T element)
        {
            _onRelease?.Invoke(element);
            _free.Push(element);
        }
    }
}
