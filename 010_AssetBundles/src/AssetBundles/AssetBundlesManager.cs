using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Telnovik.AssetBundles
{
    public static class AssetBundlesManager
    {
        /// <summary>
        /// The component T on the prefab an AssetRef names, or null. The bundle is read at once (as
        /// <see cref="AssetRef.LoadAssetTypedSync{T}"/> does), so the task is complete on return and window openers
        /// can open synchronously.
        /// </summary>
        public static UniTask<T> LoadComponentAsync<T>(AssetRef assetRef) where T : Component
        {
            var prefab = assetRef.LoadAssetTypedSync<GameObject>();
            return UniTask.FromResult(prefab ? prefab.GetComponent<T>() : null);
        }

        /// <summary>The result of a finished load; throws while the task is still pending.</summary>
        public static T WaitForResult<T>(this UniTask<T> task) => task.GetAwaiter().GetResult();
    }
}
