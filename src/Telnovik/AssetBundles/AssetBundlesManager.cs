/*
 * Loads a prefab synchronously through AssetRef and returns its T component as an already finished
 * UniTask, or null if the prefab is missing; WaitForResult reads the result of such a finished
 * task directly.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Telnovik.AssetBundles
{
    public static class AssetBundlesManager
    {
        public static UniTask<T> LoadComponentAsync<T>(AssetRef assetRef) where T : Component
        {
            var prefab = assetRef.LoadAssetTypedSync<GameObject>();
            return UniTask.FromResult(prefab ? prefab.GetComponent<T>() : null);
        }

        public static T WaitForResult<T>(this UniTask<T> task) => task.GetAwaiter().GetResult();
    }
}
