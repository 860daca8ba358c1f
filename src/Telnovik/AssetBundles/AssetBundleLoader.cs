/*
 * Loads assets and scenes from asset bundles in BundlesPath. A tab-separated catalog file in that
 * folder maps addressable or scene names to bundle file names. Loaded bundles are cached in
 * _loaded by bundle name and reused by the sync, async and scene paths. Names not in the catalog
 * give null or zero. After BundlesPath changes, the next catalog read reloads the file and unloads
 * every cached bundle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Telnovik.AssetBundles
{
	public static class AssetBundleLoader
	{
		public static string BundlesPath { get; set; } = Path.Combine(Application.streamingAssetsPath, TelnovikAssetBundlesConstants.BuildTarget);

		private static readonly Dictionary<string, AssetBundle> _loaded = new();
		/// <summary>
		/// Stored together with the path it was read from, so a change of path is detected.
		/// </summary>
		private static (string path, Dictionary<string, string> bundles) _catalog;

		private static Dictionary<string, string> Catalog
		{
			get
			{
				if (_catalog.path != BundlesPath)
				{
					var file = Path.Combine(BundlesPath, "catalog");
					// Only lines with exactly one tab count; a missing file gives an empty
					// catalog, and a name that appears twice makes ToDictionary throw.
					var rows = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).Where(c => c.Length == 2) : Enumerable.Empty<string[]>();
					_catalog = (BundlesPath, rows.ToDictionary(c => c[0], c => c[1]));
					// Unload(false) keeps assets that were already loaded from these bundles.
					foreach (var bundle in _loaded.Values) bundle?.Unload(false);
					_loaded.Clear();
				}
				return _catalog.bundles;
			}
		}

		private static string BundleName(string name) => name != null && Catalog.TryGetValue(name, out var bundle) ? bundle : null;

		public static bool IsBundleLoaded(string addressableName)
		{
			var bundle = BundleName(addressableName);
			return bundle != null && _loaded.ContainsKey(bundle);
		}

		public static bool IsSceneBundleLoaded(string sceneName) => IsBundleLoaded(sceneName);

		public static UniTask<long> GetDownloadSize(string name)
		{
			var bundle = BundleName(name);
			// Returns 0 for unknown or cached bundles and the bundle file's size otherwise; if a
			// catalog entry's file doesn't exist, Length throws.
			return UniTask.FromResult(bundle == null || _loaded.ContainsKey(bundle) ? 0L : new FileInfo(Path.Combine(BundlesPath, bundle)).Length);
		}

		public static async UniTask DownloadDependencies(string name, IProgress<float> progress)
		{
			await LoadBundle(name);
			progress?.Report(1f);
		}

		public static Object LoadAssetSync(string addressableName, string subObjectName)
		{
			var bundleName = BundleName(addressableName);
			if (bundleName == null) return null;
			if (!_loaded.TryGetValue(bundleName, out var bundle))
				_loaded[bundleName] = bundle = AssetBundle.LoadFromFile(Path.Combine(BundlesPath, bundleName));
			return Pick(bundle, addressableName, subObjectName);
		}

		public static async UniTask<Object> LoadAsset(string addressableName, string subObjectName, IProgress<float> progress)
		{
			var bundle = await LoadBundle(addressableName);
			// Yields one frame after loading; progress goes straight to 1.
			await UniTask.Yield();
			progress?.Report(1f);
			return bundle == null ? null : Pick(bundle, addressableName, subObjectName);
		}

		public static async UniTask<AsyncOperation> LoadSceneAsync(string sceneName, bool allowSceneActivation, LoadSceneMode mode, IProgress<float> progress)
		{
			await LoadBundle(sceneName);
			var operation = SceneManager.LoadSceneAsync(sceneName, mode);
			// With activation off, Unity holds the operation at 0.9 until the caller turns
			// activation on.
			operation.allowSceneActivation = allowSceneActivation;
			// Reports progress only once, right after the load starts.
			progress?.Report(operation.progress);
			return operation;
		}

		/// <summary>
		/// An empty sub-object name loads the main asset; otherwise this returns the first
		/// sub-asset with that name, or null.
		/// </summary>
		private static Object Pick(AssetBundle bundle, string addressableName, string subObjectName) =>
			string.IsNullOrEmpty(subObjectName)
				? bundle.LoadAsset(addressableName)
				: bundle.LoadAssetWithSubAssets(addressableName).FirstOrDefault(o => o.name == subObjectName);

		private static async UniTask<AssetBundle> LoadBundle(string name)
		{
			var bundleName = BundleName(name);
			if (bundleName == null) return null;
			if (_loaded.TryGetValue(bundleName, out var bundle)) return bundle;
			var request = AssetBundle.LoadFromFileAsync(Path.Combine(BundlesPath, bundleName));
			await UniTask.WaitUntil(() => request.isDone);
			// If another load cached this bundle during the wait, the cached bundle is returned
			// instead.
			return _loaded.TryGetValue(bundleName, out bundle) ? bundle : _loaded[bundleName] = request.assetBundle;
		}
	}
}
