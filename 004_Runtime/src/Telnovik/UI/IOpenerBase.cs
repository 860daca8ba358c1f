using Cysharp.Threading.Tasks;

namespace Telnovik.UI
{
    /// <summary>A window opener a <see cref="UIManager"/> keeps: the desktop's, or a window's own.</summary>
    public interface IOpenerBase
    {
        /// <summary>No window of this opener is open in the manager.</summary>
        bool IsNull { get; }

        int PriorityWeight { get; }

        UniTask PrepareWindowPrefab();
    }
}
