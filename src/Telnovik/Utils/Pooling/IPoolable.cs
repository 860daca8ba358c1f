/*
 * Contract for pooled objects: a pool id, a cached flag, and get, put, reset and destroy hooks.
 */
namespace Telnovik.Utils.Pooling
{
    public interface IPoolable
    {
        int PoolId { get; set; }
        bool IsCached { get; set; }

        void OnGetFromPool( );
        void OnPutToPool( );
        void ResetObject( );
        void SelfDestroy( );
    }
}
