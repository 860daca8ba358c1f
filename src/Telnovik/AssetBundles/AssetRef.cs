/*
 * AssetRef is a serializable value that pairs an addressable name with an optional sub-object
 * name, and it passes every load, download and size query to AssetBundleLoader. Typed loads go
 * through TryTypedOf. When a Sprite is requested and a Texture2D comes back, TryTypedOf builds a
 * sprite and caches it per texture, so repeated requests reuse one sprite. Equality and hashing
 * compare both names ordinally. The extension and helper classes are shorthands for the same
 * synchronous typed load.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

namespace Telnovik.AssetBundles
{
    [Serializable]
    public struct AssetRef
    {
        /// <summary>
        /// The default struct has both names null, so IsNone is true for it.
        /// </summary>
        public static readonly AssetRef None = new();
        /// <summary>
        /// Entries are keyed weakly by texture, so a cached sprite stays alive only while its
        /// texture is reachable, and each texture maps to exactly one sprite.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Texture2D, Sprite> Sprites = new();

        /// <summary>
        /// FormerlySerializedAs lets data saved under the old field name still deserialize into
        /// this field.
        /// </summary>
        [FormerlySerializedAs("_guid"), SerializeField]
        private string _addressableName;

        [SerializeField]
        private string _subObjectName;

        public string AddressableName => _addressableName;
        public string SubObjectName => _subObjectName;
        /// <summary>
        /// A reference counts as empty only when both names are null or empty, so a sub-object name
        /// alone makes it valid.
        /// </summary>
        public bool IsNone => string.IsNullOrEmpty(_addressableName) && string.IsNullOrEmpty(_subObjectName);
        public bool IsValid => !IsNone;
        public bool HasReference() => !IsNone;
        /// <summary>
        /// Every read of Asset performs a fresh synchronous load, because nothing is cached at this
        /// level.
        /// </summary>
        public Object Asset => LoadAssetSync();

        public AssetRef(string addressableName, string subObjectName = "")
        {
            _addressableName = addressableName;
            _subObjectName = subObjectName;
        }

        public bool IsBundleLoaded()
        {
            return AssetBundleLoader.IsBundleLoaded(_addressableName);
        }

        public async UniTask DownloadDependencies(IProgress<float> progress = null)
        {
            await AssetBundleLoader.DownloadDependencies(_addressableName, progress);
        }

        public async UniTask<long> GetDownloadSize()
        {
            return await AssetBundleLoader.GetDownloadSize(_addressableName);
        }

        public Object LoadAssetSync()
        {
            return AssetBundleLoader.LoadAssetSync(_addressableName, _subObjectName);
        }

        public T LoadAssetTypedSync<T>() where T : Object
        {
            var obj = LoadAssetSync();
            // Returns null when the loaded object is neither T nor a texture that can become a
            // requested Sprite.
            return TryTypedOf(obj, out T typed) ? typed : null;
        }

        public async UniTask<T> LoadAssetTyped<T>(IProgress<float> progress = null) where T : Object
        {
            var asset = await LoadAsset(progress);
            return TryTypedOf(asset, out T typed) ? typed : null;
        }

        public T GetAsset<T>() where T : Object => LoadAssetTypedSync<T>();
        public Sprite LoadSprite() => LoadAssetTypedSync<Sprite>();
        public GameObject LoadPrefab() => LoadAssetTypedSync<GameObject>();
        public RuntimeAnimatorController LoadAnimatorController() => LoadAssetTypedSync<RuntimeAnimatorController>();
        public UniTask<T> LoadAssetAsync<T>() where T : Object => LoadAssetTyped<T>();
        public UniTask<GameObject> LoadPrefabAsyncUniTask() => LoadAssetTyped<GameObject>();
        /// <summary>
        /// Assigning an AssetRef to a Sprite variable triggers a synchronous load.
        /// </summary>
        public static implicit operator Sprite(AssetRef assetRef) => assetRef.LoadAssetTypedSync<Sprite>();

        public async UniTask<Object> LoadAsset(IProgress<float> progress = null)
        {
            return await AssetBundleLoader.LoadAsset(_addressableName, _subObjectName, progress);
        }

        private bool TryTypedOf<T>(Object obj, out T result)
        {
            result = default;

            // The texture check runs before the plain cast, so textures loaded from bundles can
            // serve as sprites. A 256x128 texture gives Rect(0,0,256,128) with a centred pivot of
            // (0.5,0.5).
            if (typeof(T) == typeof(Sprite) && obj is Texture2D tex)
            {
                // GetValue runs the factory only on the first request for a given texture and
                // returns the cached sprite after that.
                var sprite = Sprites.GetValue(tex, t => Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f)));
                result = (T)(object)sprite;
                return true;
            }

            // A null obj fails this pattern, so it falls through to false.
            if (obj is T typed)
            {
                result = typed;
                return true;
            }

            return false;
        }

        #region Base overrides

        public bool Equals(AssetRef other)
        {
            return _addressableName == other._addressableName &&
                   _subObjectName == other._subObjectName;
        }

        public override bool Equals(object obj) => obj is AssetRef other && Equals(other);

        public override int GetHashCode()
        {
            // The hash combines the same two fields that Equals compares, which keeps it
            // consistent with equality.
            return HashCode.Combine(_addressableName, _subObjectName);
        }

        public static bool operator ==(AssetRef left, AssetRef right) => left.Equals(right);
        public static bool operator !=(AssetRef left, AssetRef right) => !left.Equals(right);

        #endregion

        internal static class Internal
        {
            /// <summary>
            /// nameof keeps these strings in step with the private fields if they are renamed.
            /// </summary>
            public static string AddressableNameFieldName => nameof(_addressableName);
            public static string SubObjectNameFieldName => nameof(_subObjectName);
        }
    }

    public static class AssetRefExtensions
    {
        public static T Asset<T>(this AssetRef assetRef) where T : Object => assetRef.LoadAssetTypedSync<T>();

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public static T RecyclePrefab<T>(this T asset) where T : Object => asset;

        /// <summary>
        /// Wraps an already available value in a completed UniTask.
        /// </summary>
        public static UniTask<T> AsUniTaskResult<T>(this T asset) => UniTask.FromResult(asset);
    }

    public static class ResourcesDirectory
    {
        public static T Get<T>(AssetRef assetRef) where T : Object => assetRef.LoadAssetTypedSync<T>();
    }
}
