/*
 * A Unity view model for one shop bundle entry turns the bundle's loot info and billing product
 * into bindable values, and exposes callable actions for selecting the bundle, playing its promo
 * video and opening a purchase preview. Setup has to run first, because it fills BundleInfo and
 * BundleProduct from the entity type and every bindable reads those fields. Selection runs through
 * the static UpdateSelected delegate. Each enabled instance subscribes to it and then compares the
 * broadcast type with its own. SelectBundle only forwards the type to the callback given to Setup.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

using Cysharp.Threading.Tasks;

using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.View.DOTweenAnim;

using Telnovik.Binding;
using static CombatMaster.View.UI.Windows.ViewWindow;

using Billing = UnityEngine.Purchasing;
using UnityEngine.Video;
#nullable enable
namespace CombatMaster.View.UI.ViewModels {
    public class ShopBundleViewModel : APropertyBindableBehaviour {
        /// <summary>
        /// The delegate is shared by all instances. Invoking it with a type marks the matching
        /// subscribed item as selected and clears IsSelected on every other subscribed item.
        /// </summary>
        public static Action<EntityType>? UpdateSelected;
        [SerializeField]
        private TweenScale _scaleAnim;
        [SerializeField]
        private TweenColorAlpha _alphaAnim;
        [SerializeField]
        private VideoPlayer _promoBundleVideoPlayer;

        private EntityType Type;
        private ShopBundleLootInfo BundleInfo;
        private Billing.Product BundleProduct;

        private Action<EntityType>? OnSelected;
        private enum InteractionState { None, Free, New , Sale }

        [Bindable]
        public bool IsSelected { get; set; }
        [Bindable]
        private bool IsBought => BundleProduct.hasReceipt && BundleProduct.receipt!.Contains("\"PurchaseState\":0");
        [Bindable]
        private bool IsFree => BundleInfo.IsFree;
        [Bindable]
        private bool IsNew => BundleInfo.IsNew;
        [Bindable]
        private InteractionState Label {
            get {
                // Bought takes priority over free, and free over new; anything else shows Sale.
                // For example, a free bundle that is already bought shows None.
                return   IsBought ? InteractionState.None :
                         IsFree ? InteractionState.Free :
                         IsNew ? InteractionState.New :
                         InteractionState.Sale;
            }
        }
        [Bindable]
        private string? Description => BundleInfo.name;
        [Bindable]
        private bool IsComingSoon => BundleInfo.IsComingSoon;
        [Bindable]
        private Sprite? TitleArtwork => BundleInfo.TitleArtwork;
        [Bindable]
        private Sprite? BillboardArtwork => BundleInfo.BillboardArtwork;
        [Bindable]
        private string? PriceFormatted => BundleProduct.metadata.localizedPriceString;
        [Bindable]
        private bool HasPromoVideo => BundleInfo.HasPromoVideo;

        [Bindable]
        private InteractionState EquipState { 
            get {
                // This uses the same order of checks as Label, so both properties always yield the
                // same state.
                return   IsBought ? InteractionState.None :
                         IsFree ? InteractionState.Free :
                         IsNew ? InteractionState.New :
                         InteractionState.Sale;        
            } 
        }

        [Bindable]
        private Collection? ItemList => new Collection(BundleInfo.LootItems.Where( x => x.Reward != Quadania.RewardItemType.Resource));

        private async UniTask GetPromoVideoClipAsync()
        {
            // This dereferences the player directly, so it relies on Setup's null check before it
            // is started.
            _promoBundleVideoPlayer.clip = await BundleInfo.PromoVideo;
        }

        private void OnEnable()
        { 
            // Subscribing here and unsubscribing in OnDisable keeps disabled items from reacting
            // to selection broadcasts.
            UpdateSelected += UpdateIsSelected;
        }

        public void Setup( EntityType type, Action<EntityType>? callback = null)
        {
            Type = type;
            // With a null callback, SelectBundle does nothing.
            OnSelected = callback ;
            BundleInfo = ShopProduct.Library.GetLootInfoByEntityType(type);
            // The null-forgiving operator assumes a product exists for this type; the bindables
            // that read it would throw otherwise.
            BundleProduct = InAAPManage.GetProductByEntityType(Type)!;
            // a list item made in code (StoreWindow's Apply) has no video player to load the promo into
            if ( BundleInfo.HasPromoVideo && _promoBundleVideoPlayer != null)
            {
                GetPromoVideoClipAsync().Forget();
            }
        }

        private void OnDisable()
        {
            UpdateSelected -= UpdateIsSelected;
        }

        public bool withComingSoon { get; set; }

        public ShopBundleViewModel Apply(ShopBundleLootInfo info, Player.LootStore bankStore, Player.LootStore playerStore, Action<EntityType, bool> onSelect, bool isLast)
        {
            // The stores and isLast are not used. The wrapped callback always passes false as the
            // second argument to onSelect.
            Setup(info.Type, type => onSelect(type, false));
            return this;
        }


        public void UpdateIsSelected(EntityType type)
        {
            IsSelected = type == Type;
        }
        [Callable]
        public void SelectBundle()
        {
            OnSelected?.Invoke(Type);
        }

        [Callable]
        private void ShowBundlePromo()
        {
           // The already-loaded clip is preferred. If there is none, the clip is awaited when
           // HasPromoVideo is set; when neither applies, no overlay opens. In both overlays, the
           // first callback loads and plays the clip and the second stops it, and each one closes
           // the overlay with confirmation.
           if (BundleInfo.PromoVideoSync != null)
            {
                Windows.ViewWindow.OpenWindow_asOverlay("BundlePromoModal",()=> 
                { 
                    _promoBundleVideoPlayer?.clip = BundleInfo.PromoVideoSync;
                    _promoBundleVideoPlayer?.Play();
                    CloseOverlayWithConfirmation(true);
                }, 
                ()=> 
                {
                    _promoBundleVideoPlayer?.Stop(); 
                    CloseOverlayWithConfirmation(true); 
                });
            }

            else if ( BundleInfo.HasPromoVideo )
                Windows.ViewWindow.OpenWindow_asOverlay("BundlePromoModal", async () =>
                {
                    _promoBundleVideoPlayer?.clip = await BundleInfo.PromoVideo;
                    _promoBundleVideoPlayer?.Play();
                    CloseOverlayWithConfirmation(true);
                },
                () =>
                {
                    _promoBundleVideoPlayer?.Stop();
                    CloseOverlayWithConfirmation(true);
                });
        }

        [Callable]
        private void ClickDescription()
        {
            // Both tweens start together on every click.
            _alphaAnim.Play();
            _scaleAnim.Play();
        }

        [Callable]
        private void OpenBundlePreview()
        {
            OpenBundlePreviewAsync(false).Forget();
        }

        [Callable]
        private void OpenBundlePreviewWithStoreWindow()
        {
            OpenBundlePreviewAsync().Forget();
        }

        /// <summary>
        /// OpenBundlePreview passes false, while the store-window variant uses the default true.
        /// </summary>
        private async UniTask OpenBundlePreviewAsync(bool? isBuyable = true)
        {
            // Consumable products list every loot item. Other products go through ItemList and so
            // drop Resource rewards. Each entry pairs the reward type with its item.
            var rewards = BundleProduct.definition.type is ProductType.Consumable ? 
                           BundleInfo.LootItems.Select(l => (l.Reward, l)).ToArray() : 
                           ItemList!.ToList<LootItem>().Select(l => (l.Reward, l)).ToArray();

            await Windows.ViewWindow.OpenWindow_asOverlayAsync<PurchaseResultView,bool>(WindowName.PurchaseResult, view => 
                            view.Setup( new PurchaseResult(Type, rewards)
                            {
                                BundleProduct = BundleProduct,
                                BundleInfo = BundleInfo,
                            }, isBuyable));
        }
    }
}
