namespace Telnovik.Utils.Pooling
{
    // A container that PoolContainer<T> hands out empty and takes back (TempList<T>)
    public interface IPoolContainer
    {
        // Empties the container and makes room for at least minCapacity items
        void Prepare(int minCapacity);
    }
}
