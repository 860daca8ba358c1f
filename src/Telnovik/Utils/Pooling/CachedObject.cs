/*
 * Wraps a pooled component for a pool. Getting it from the pool clears IsCached and shows its
 * GameObject; putting it back hides it; ResetObject marks it cached and hides it. TotalCount
 * counts wrappers created, and nothing here lowers it.
 */
using UnityEngine;

namespace Telnovik.Utils.Pooling
{
    public class CachedObject : IPoolable
    {
        public static int TotalCount;

        public readonly Component Component;

        public CachedObject(Component component)
        {
            Component = component;
            TotalCount++;
        }

        public int PoolId { get; set; }
        public bool IsCached { get; set; }

        public void OnGetFromPool( )
        {
            IsCached = false;
            Component.gameObject.SetActive(true);
        }

        /// <summary>
        /// IsCached is left as it is here; only ResetObject sets it.
        /// </summary>
        public void OnPutToPool( )
        {
            Component.gameObject.SetActive(false);
        }

        public void ResetObject( )
        {
            IsCached = true;
            OnPutToPool( );
        }

        /// <summary>
        /// Unity destroys the object at the end of the frame, and the wrapper still refers to it.
        /// </summary>
        public void SelfDestroy( )
        {
            Object.Destroy(Component.gameObject);
        }
    }
}
