namespace Telnovik.Utils.Pooling
{
    // Marks a delayed-preload object: a pool may destroy it when it is cached (see PoolBase.Destroy)
    public interface IInstantiate
    {
    }
}
