/*
 * What an opener exposes: an IsNull flag, a priority weight, and an awaitable prefab preparation.
 */
using Cysharp.Threading.Tasks;

namespace Telnovik.UI
{
    public interface IOpenerBase
    {
        bool IsNull { get; }

        int PriorityWeight { get; }

        UniTask PrepareWindowPrefab();
    }
}
