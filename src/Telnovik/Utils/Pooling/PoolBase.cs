/*
 * Base for object pools that keep returned objects on a stack, counting handed-out objects in
 * UsedObjects. Put and Clear also adjust the shared CachedObject.TotalCount, which together with
 * this pool's stack size limits caching to MaxCapacity.
 */
using System.Collections;
using System.Collections.Generic;
using Telnovik.Utils.Extensions;
using Object = UnityEngine.Object;

namespace Telnovik.Utils.Pooling
{
    public abstract class PoolBase
    {
        protected bool OverflowEnabled;
        protected int StartCapacity;
        protected int MaxCapacity;
        protected int Factor;
        protected readonly Stack<object> Cache = new Stack<object>();
        protected bool IsDisposed;
        public bool Initialized;

        public int Count
        {
            get => Cache.Count;
        }

        public int UsedObjects { get; protected set; }

        public abstract object Get();

        public virtual void Put(IPoolable obj)
        {
            if (obj == null)
                return;

            // When the shared total plus this pool's stack reaches MaxCapacity, the object is
            // destroyed instead of being reset and cached, though it still counts as returned.
            if (CachedObject.TotalCount + Count >= MaxCapacity)
            {
                UsedObjects--;
                Destroy(obj);
                return;
            }

            obj.ResetObject();
            Cache.Push(obj);
            UsedObjects--;
        }

        // Destroy poolable or delayed preload object (IInstantiate members)
        protected virtual void Destroy(IPoolable obj)
        {
            if (obj is CachedObject cached)
            {
                var delayed = cached.Component;
                // A CachedObject is destroyed only when its Component implements IInstantiate; any
                // other one is left as is.
                if (delayed is not IInstantiate) return;
                obj.SelfDestroy();
            }
            else obj.SelfDestroy();
        }

        private void ScriptsDestroying()
        {
            while (Cache.Count > 0)
            {
                var obj = Cache.Pop();
                if (obj is Object o) PoolProducer.SceneObjects.Remove(o);
                if (obj is IPoolable p) Destroy(p);
            }
        }

        public void Clear()
        {
            // The shared total is reduced first, because once ScriptsDestroying has emptied the
            // stack Cache.Count is zero.
            CachedObject.TotalCount -= Cache.Count;
            ScriptsDestroying();
            Cache.Clear();
            UsedObjects = 0;
        }
    }
}
