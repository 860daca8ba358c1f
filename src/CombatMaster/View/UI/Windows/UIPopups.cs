/*
 * A ScriptableObject that holds serialized references to popup prefabs and gives out one lazily
 * created instance of each, parented under the Container set at runtime. Each public property
 * calls PopupRef.Get, which instantiates on first read and then returns the same object. The
 * prefab is looked up in a static cache shared by every PopupRef type argument, then taken from
 * the asset reference, with the component pulled off the prefab root for component types.
 * CollectAssets returns every valid referenced asset for IDynamicSource, and HideImmediate
 * deactivates the children of Container.
 */
using System;
using System.Collections.Generic;
using CombatMaster.View.UI.PopUps;
using Cysharp.Threading.Tasks;
using Telnovik.AssetBundles;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CombatMaster.View.UI.Windows
{
    [CreateAssetMenu(menuName = "CombatMaster/UI/UIPopups")]
    public class UIPopups : ScriptableObject, IDynamicSource
    {
        private static bool _isPrepared;

        /// <summary>
        /// Not saved in the asset, so it must be assigned at runtime before any property is read or
        /// HideImmediate is called. Every instance is created as a child of this transform, and
        /// HideImmediate walks its children.
        /// </summary>
        [NonSerialized] public Transform Container;

        /// <summary>
        /// A PopupRef&lt;GameObject&gt; yields an instance of the prefab GameObject itself. A typed
        /// ref such as PopupRef&lt;HackerDetectedPopUp&gt; yields the component of that type from
        /// the instantiated prefab.
        /// </summary>
        [SerializeField]
        [Header("Popups")]
        private PopupRef<GameObject> _PurchasedScreen;

        [SerializeField]
        private PopupRef<BattlePassPurchasedPopup> _BattlePassPurchasedPopup;

        [SerializeField]
        private PopupRef<BattlePassPurchaseSelectPopup> _BattlePassPurchaseSelectPopup;

        [SerializeField]
        private PopupRef<BattlePassPurchaseTiersPopup> _BattlePassPurchaseTiersPopup;

        [SerializeField]
        private PopupRef<Item2DPreviewPopUp> _Item2DPreviewPopUp;

        [SerializeField]
        private PopupRef<GameObject> _ComingSoonPopup;

        [SerializeField]
        private PopupRef<GameObject> _NoInternetConnection;

        [SerializeField]
        private PopupRef<HackerDetectedPopUp> _HackerDetectedPopUp;

        [SerializeField]
        private PopupRef<GameObject> _AccountAlreadyLoggedIn;

        [SerializeField]
        private PopupRef<ChooseDialogPopup> _NewVersionUpdate;

        [SerializeField]
        private PopupRef<ChooseDialogPopup> _RemoveFriendDialogPopup;

        [SerializeField]
        private PopupRef<GameObject> _LimitFriendsPopup;

        [SerializeField]
        private PopupRef<GameObject> _BlockChangeRoomData;

        [SerializeField]
        private PopupRef<ChooseDialogPopup> _LeaveFromRoomPopup;

        [SerializeField]
        private PopupRef<GameObject> _JoinRoomFailed;

        [SerializeField]
        private PopupRef<GameObject> _RoomIsFull;

        [SerializeField]
        private PopupRef<GameObject> _JoinRoomWithDifferentVersion;

        [SerializeField]
        private PopupRef<ChooseDialogPopup> _JoinRoomWithDifferentRegion;

        [SerializeField]
        private PopupRef<GameObject> _KickFromRoom;

        [SerializeField]
        private PopupRef<IncompatibleAttachmentPopup> _IncompatibleAttachmentPopup;

        [SerializeField]
        private PopupRef<GunsmithSwapPopup> _GunsmithSwapPopup;

        [SerializeField]
        private PopupRef<AttachmentUnlocksPopup> _AttachmentUnlocksPopup;

        [SerializeField]
        private PopupRef<GameObject> _EquipScopePopup;

        [SerializeField]
        private PopupRef<ActivateDoubleXpTokenPopUp> _ActivateDoubleXpTokenPopUp;

        [SerializeField]
        private PopupRef<BuyShopLootItemPopUp> _BuyShopLootItemPopUp;

        [SerializeField]
        private PopupRef<GameObject> _OpenShootingRangeFailed;

        [SerializeField]
        private PopupRef<ShopBundlePromoVideoScreen> _ShopBundlePromoVideoScreen;

        [SerializeField]
        private PopupRef<WhatsNewScreen> _WhatsNewScreen;

        [SerializeField]
        private PopupRef<XpBoostEventPopup> _XpBoostEventPopup;

        [SerializeField]
        private PopupRef<DeviceCodeLoginPopUp> _DeviceCodeLoginPopUp;

        [SerializeField]
        private PopupRef<ChooseDialogPopup> _QuitOnDesktopPopup;

        [SerializeField]
        private PopupRef<GameObject> _LeaguesInfoPopup;
        
        /// <summary>
        /// Static, so it is shared by every UIPopups asset and every PopupRef&lt;T&gt;, and keyed
        /// by AssetRef. For component popups it holds the component rather than the GameObject,
        /// which is why Load can return an entry with a plain cast.
        /// </summary>
        private static readonly Dictionary<AssetRef, Object> CachedPrefabPopups = new Dictionary<AssetRef, Object>();

        /// <summary>
        /// Reading any of these properties has a side effect: the first read instantiates the
        /// popup. The PopupRef fields are mutable struct fields, so Get changes the stored field in
        /// place and the created instance is kept for later reads.
        /// </summary>
        public XpBoostEventPopup XpBoostEventPopup => _XpBoostEventPopup.Get(Container);

        public BuyShopLootItemPopUp BuyShopLootItemPopUp =>
            _BuyShopLootItemPopUp.Get(Container);

        public GameObject JoinRoomFailed =>
            _JoinRoomFailed.Get(Container);

        public GameObject KickFromRoom =>
            _KickFromRoom.Get(Container);

        public ShopBundlePromoVideoScreen ShopBundlePromoVideoScreen => _ShopBundlePromoVideoScreen.Get(Container);
        
        public BattlePassPurchaseTiersPopup BattlePassPurchaseTiersPopup => _BattlePassPurchaseTiersPopup.Get(Container);
        
        public GameObject BlockChangeRoomData => _BlockChangeRoomData.Get(Container);
        
        /// <summary>
        /// Goes through the serialized references in declaration order and returns their assets
        /// without using or filling the prefab cache.
        /// </summary>
        public List<Object> CollectAssets()
        {
            var assets = new List<Object>();
            
            // A reference counts as present when AssetRef.IsValid is true, not when a field is
            // non-null. Invalid references are skipped silently.
            void AddRefIfNotNull<T>(PopupRef<T> popupRef) where T : Object
            {
                if (popupRef._popupRef.IsValid)
                    assets.Add(popupRef._popupRef.Asset);
            }
            
            // Each serialized PopupRef field is listed here by hand. A new popup field must be
            // added to this list as well, or CollectAssets will not return its asset.
            AddRefIfNotNull(_PurchasedScreen);
            AddRefIfNotNull(_BattlePassPurchasedPopup);
            AddRefIfNotNull(_BattlePassPurchaseSelectPopup);
            AddRefIfNotNull(_BattlePassPurchaseTiersPopup);
            AddRefIfNotNull(_Item2DPreviewPopUp);
            AddRefIfNotNull(_ComingSoonPopup);
            AddRefIfNotNull(_NoInternetConnection);
            AddRefIfNotNull(_HackerDetectedPopUp);
            AddRefIfNotNull(_AccountAlreadyLoggedIn);
            AddRefIfNotNull(_NewVersionUpdate);
            AddRefIfNotNull(_RemoveFriendDialogPopup);
            AddRefIfNotNull(_LimitFriendsPopup);
            AddRefIfNotNull(_BlockChangeRoomData);
            AddRefIfNotNull(_LeaveFromRoomPopup);
            AddRefIfNotNull(_JoinRoomFailed);
            AddRefIfNotNull(_RoomIsFull);
            AddRefIfNotNull(_JoinRoomWithDifferentVersion);
            AddRefIfNotNull(_JoinRoomWithDifferentRegion);
            AddRefIfNotNull(_KickFromRoom);
            AddRefIfNotNull(_IncompatibleAttachmentPopup);
            AddRefIfNotNull(_GunsmithSwapPopup);
            AddRefIfNotNull(_AttachmentUnlocksPopup);
            AddRefIfNotNull(_EquipScopePopup);
            AddRefIfNotNull(_ActivateDoubleXpTokenPopUp);
            AddRefIfNotNull(_BuyShopLootItemPopUp);
            AddRefIfNotNull(_OpenShootingRangeFailed);
            AddRefIfNotNull(_ShopBundlePromoVideoScreen);
            AddRefIfNotNull(_WhatsNewScreen);
            AddRefIfNotNull(_XpBoostEventPopup);
            AddRefIfNotNull(_DeviceCodeLoginPopUp);
            AddRefIfNotNull(_QuitOnDesktopPopup);
            AddRefIfNotNull(_LeaguesInfoPopup);
            
            return assets;
        }
        
        /// <summary>
        /// Deactivates every direct child of Container, including children that this class did not
        /// create. The instances stay cached in their PopupRef, so the next property read returns
        /// the same object, still inactive.
        /// </summary>
        public void HideImmediate()
        {
            foreach (Transform popup in Container)
                popup.gameObject.SetActive(false);
        }

        public HackerDetectedPopUp HackerDetectedPopUp => _HackerDetectedPopUp.Get(Container);
        
        public GameObject JoinRoomWithDifferentVersion => _JoinRoomWithDifferentVersion.Get(Container);

        public DeviceCodeLoginPopUp DeviceCodeLoginPopUp =>
            _DeviceCodeLoginPopUp.Get(Container);

        public GameObject NoInternetConnection => _NoInternetConnection.Get(Container);

        public GameObject AccountAlreadyLoggedIn => _AccountAlreadyLoggedIn.Get(Container);

        public GameObject LimitFriendsPopup => _LimitFriendsPopup.Get(Container);

        public GameObject EquipScopePopup =>
            _EquipScopePopup.Get(Container);

        public ChooseDialogPopup RemoveFriendDialogPopup => _RemoveFriendDialogPopup.Get(Container);

        public ChooseDialogPopup QuitOnDesktopPopup => _QuitOnDesktopPopup.Get(Container);

        public ActivateDoubleXpTokenPopUp ActivateDoubleXpTokenPopUp => _ActivateDoubleXpTokenPopUp.Get(Container);

        public ChooseDialogPopup NewVersionUpdate => _NewVersionUpdate.Get(Container);

        public GameObject OpenShootingRangeFailed => _OpenShootingRangeFailed.Get(Container);

        public IncompatibleAttachmentPopup IncompatibleAttachmentPopup => _IncompatibleAttachmentPopup.Get(Container);

        public GameObject ComingSoonPopup => _ComingSoonPopup.Get(Container);

        public BattlePassPurchasedPopup BattlePassPurchasedPopup => _BattlePassPurchasedPopup.Get(Container);

        public ChooseDialogPopup LeaveFromRoomPopup => _LeaveFromRoomPopup.Get(Container);

        public WhatsNewScreen WhatsNewScreen => _WhatsNewScreen.Get(Container);

        public AttachmentUnlocksPopup AttachmentUnlocksPopup => _AttachmentUnlocksPopup.Get(Container);

        public ChooseDialogPopup JoinRoomWithDifferentRegion => _JoinRoomWithDifferentRegion.Get(Container);

        public GunsmithSwapPopup GunsmithSwapPopup => _GunsmithSwapPopup.Get(Container);

        public Item2DPreviewPopUp Item2DPreviewPopUp => _Item2DPreviewPopUp.Get(Container);

        public BattlePassPurchaseSelectPopup BattlePassPurchaseSelectPopup => _BattlePassPurchaseSelectPopup.Get(Container);

        public GameObject PurchasedScreen => _PurchasedScreen.Get(Container);

        public GameObject LeaguesInfoPopup => _LeaguesInfoPopup.Get(Container);

        public GameObject RoomIsFull => _RoomIsFull.Get(Container);

        /// <summary>
        /// Serializable so that Unity stores _popupRef. _instance is private and has no
        /// SerializeField, so it is not saved in the asset.
        /// </summary>
        [Serializable]
        public struct PopupRef<T> : IPopupRef where T : Object
        {
            /// <summary>
            /// Public so that CollectAssets in the enclosing class can check validity and read the
            /// raw asset directly.
            /// </summary>
            public AssetRef _popupRef;

            private T _instance;

            /// <summary>
            /// Uses Unity's overloaded null check, so an instance that has been destroyed, for
            /// example with its container, is treated as missing. Get then instantiates a fresh one
            /// under the container passed in.
            /// </summary>
            public T Get(Transform container)
            {
                if (_instance == null)
                    _instance = Instantiate(Load(_popupRef), container);

                return _instance;
            }

            /// <summary>
            /// When the prefab could not be resolved, this returns null and leaves _instance null.
            /// Each later Get call therefore tries the load again.
            /// </summary>
            private static T Instantiate(T prefab, Transform container)
            {
                if (prefab == null)
                    return null;

                return Object.Instantiate(prefab, container);
            }

            /// <summary>
            /// Loads the asset asynchronously and seeds the shared cache, so a later Load returns
            /// it without touching AssetRef.Asset. A null result is not cached.
            /// </summary>
            public async UniTask Preload()
            {
                var prefab = await _popupRef.LoadAssetAsync<T>();
                if (prefab != null)
                    CachedPrefabPopups[_popupRef] = prefab;
            }

            /// <summary>
            /// Checks the shared cache first. The Unity null check skips cached entries whose
            /// objects have been destroyed, and the lookup then falls through to a fresh resolve.
            /// </summary>
            internal static T Load(AssetRef assetRef)
            {
                if (CachedPrefabPopups.TryGetValue(assetRef, out var cached) && cached != null)
                    return cached as T;

                // Accesses the referenced asset synchronously, unlike Preload, which awaits the
                // load.
                var asset = assetRef.Asset;
                // For example, with T = HackerDetectedPopUp and a GameObject asset, GetComponent
                // returns that component on the prefab root, or null if the root lacks it. With T
                // = GameObject, the asset is cast directly.
                var prefab = asset is GameObject go && typeof(T) != typeof(GameObject) ? go.GetComponent(typeof(T)) as T : asset as T;
                // Only a successful resolve is cached. A missing component or wrong asset type
                // returns null, and the next call repeats the lookup.
                if (prefab != null)
                    CachedPrefabPopups[assetRef] = prefab;

                return prefab;
            }
        }

        /// <summary>
        /// A non-generic interface that lets Preload be called on PopupRefs of different T without
        /// knowing the type argument.
        /// </summary>
        private interface IPopupRef
        {
            UniTask Preload();
        }
    }
}
