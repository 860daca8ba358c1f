using System;
using System.Runtime.InteropServices;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;

namespace Telnovik.AssetBundles
{
    [Serializable]
    public struct AssetRefScene
    {
        /// <summary>
        /// Keeps values serialized under the name _guid loading into this field; removing the
        /// attribute drops them.
        /// </summary>
        [FormerlySerializedAs("_guid")]
        [SerializeField] private string _addressableName;

        [SerializeField] private string _sceneName;

        public string AddressableName => _addressableName;
        public string SceneName => _sceneName;
        /// <summary>
        /// Only the scene name counts: an addressable name without a scene name still reads as
        /// empty.
        /// </summary>
        public bool Empty => string.IsNullOrEmpty(_sceneName);

        /// <summary>
        /// Check if all bundles of this scene are loaded.
        /// </summary>
        public bool IsBundleLoaded()
        {
            // Bundle state is looked up by scene name; no call here uses the addressable name.
            return AssetBundleLoader.IsSceneBundleLoaded(_sceneName);
        }

        public async UniTask<long> GetDownloadSize()
        {
            return await AssetBundleLoader.GetDownloadSize(_sceneName);
        }

        /// <summary>
        /// Load all dependencies for this scene.
        /// </summary>
        public static async UniTask DownloadDependencies(string sceneName, [Optional] IProgress<float> progress)
        {
            await AssetBundleLoader.DownloadDependencies(sceneName, progress);
        }

        /// <summary>
        /// Load all dependencies for this scene.
        /// </summary>
        public async UniTask DownloadDependencies([Optional] IProgress<float> progress)
        {
            await DownloadDependencies(_sceneName, progress);
        }

        /// <summary>
        /// Load scene by new implementation of AssetBundleManager. Using AssetBundleLoader.
        /// </summary>
        public static async UniTask<AsyncOperation> LoadScene(string sceneName, [Optional] [DefaultParameterValue(true)] bool allowSceneActivation, [Optional] [DefaultParameterValue(LoadSceneMode.Single)] LoadSceneMode loadMode, [Optional] IProgress<float> progress)
        {
            // Callers omitting arguments get activation on and Single mode, which replaces the
            // scenes already loaded.
            return await AssetBundleLoader.LoadSceneAsync(sceneName, allowSceneActivation, loadMode, progress);
        }

        /// <summary>
        /// Load scene by new implementation of AssetBundleManager. Using AssetBundleLoader.
        /// </summary>
        public async UniTask<AsyncOperation> LoadScene([Optional] [DefaultParameterValue(true)] bool allowSceneActivation, [Optional] [DefaultParameterValue(LoadSceneMode.Single)] LoadSceneMode loadMode, [Optional] IProgress<float> progress)
        {
            return await LoadScene(_sceneName, allowSceneActivation, loadMode, progress);
        }

    }
}
