using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

using Cysharp.Threading.Tasks;

using CombatMaster.EDI;
using CombatMaster.GDI;
using CombatMaster.GDI.Extension;
using CombatMaster.GDI.QuestPowers;
using CombatMaster.GDI.Loot;
using CombatMaster.Client.BSS;
using CombatMaster.View.DOTweenAnim;

using Telnovik.Binding;
using Telnovik.Binding.Extension;

using Billing = UnityEngine.Purchasing;
using UnityEngine.Video;
#nullable enable
namespace CombatMaster.View.UI.ViewModels {
    public class ShopBundleViewModel : APropertyBindableBehaviour {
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
        private bool IsFree => BundleInfo.Data.IsFree;
        [Bindable]
        private bool IsNew => BundleInfo.Data.IsNew;
        [Bindable]
        private InteractionState Label {
            get {
                return   IsBought ? InteractionState.None :
                         IsFree ? InteractionState.Free :
                         IsNew ? InteractionState.New :
                         InteractionState.Sale;
            }
        }
        [Bindable]
        private string? Description => BundleInfo.Data.Description.ToUpperFirstLetter();
        [Bindable]
        private bool IsComingSoon => BundleInfo.Data.IsComingSoon;
        [Bindable]
        private Sprite? TitleArtwork => BundleInfo.Data.TitleArtwork;
        [Bindable]
        private Sprite? BillboardArtwork => BundleInfo.Data.BillboardArtwork;
        [Bindable]
        private string? PriceFormatted => BundleProduct.metadata.localizedPriceString;
        [Bindable]
        private bool HasPromoVideo => BundleInfo.PromoVideoSample != null || BundleInfo.Data.PromoVideoPath.IsNotNullEmpty();

        [Bindable]
        private InteractionState EquipState { 
            get {
                return   IsBought ? InteractionState.None :
                         IsFree ? InteractionState.Free :
                         IsNew ? InteractionState.New :
                         InteractionState.Sale;        
            } 
        }

        [Bindable]
        private Collection? ItemList => new Collection(BundleInfo.ItemList.Where( x => x.Item.ItemType != ItemType.Gold && x.Item.ItemType != ItemType.Food));

        private async UniTask GetPromoVideoClipAsync()
        {
            var addr = BundleInfo.Data.PromoVideoPath;
            _promoBundleVideoPlayer.clip = await AssetDataLibrary.GetBundledAssetAsync(addr).Base.LoadAssetAsync<VideoClip>();
        }

        private void OnEnable()
        { 
            UpdateSelected += UpdateIsSelected;
        }

        public void Setup( EntityType type, Action<EntityType>? callback = null)
        {
            Type = type;
            OnSelected = callback ;
            BundleInfo = ShopProduct.Library.GetLootInfoByEntityType(type);
            BundleProduct = InAAPManage.GetProductByEntityType(Type)!;
            if ( BundleInfo.Data.PromoVideoPath.IsNotNullEmpty())
            {
                GetPromoVideoClipAsync().Forget();
            }
        }

        private void OnDisable()
        {
            UpdateSelected -= UpdateIsSelected;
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
           if (BundleInfo.PromoVideoSample != null)
            {
                Windows.ViewWindow.OpenWindow_asOverlay("BundlePromoModal",()=> 
                { 
                    _promoBundleVideoPlayer.clip = BundleInfo.PromoVideoSample;
                    _promoBundleVideoPlayer.Play();
                    CloseOverlayWithConfirmation(true);
                }, 
                ()=> 
                {
                    _promoBundleVideoPlayer.Stop(); 
                    CloseOverlayWithConfirmation(true); 
                });
            }

            if ( BundleInfo.Data.PromoVideoPath.IsNotNullEmpty() )
                Windows.ViewWindow.OpenWindow_asOverlay("BundlePromoModal", async () =>
                {
                    _promoBundleVideoPlayer.clip = await AssetDataLibrary.GetBundledAssetAsync(BundleInfo.Data.PromoVideoPath).Base.LoadAssetAsync<VideoClip>();
                    _promoBundleVideoPlayer.Play();
                    CloseOverlayWithConfirmation(true);
                },
                () =>
                {
                    _promoBundleVideoPlayer.Stop();
                    CloseOverlayWithConfirmation(true);
                });
        }

        [Callable]
        private void ClickDescription()
        {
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

        private async UniTask OpenBundlePreviewAsync(bool? isBuyable = true)
        {
            var rewards = BundleProduct.definition.type is ProductType.Consumable ? 
                           BundleInfo.Bundle.RewardItemList.Select(l => (l.Category, l.Item)).ToArray() : 
                           BundleInfo.ItemList.Select(l => (l.Category, l.Item)).ToArray();

            await Windows.ViewWindow.OpenWindow_asOverlayAsync<PurchaseResultView,bool>(WindowName.PurchaseResult, view => 
                            view.Setup( new PurchaseResult(new Bundle(Type.ToBundle()), rewards)
                            {
                                BundleProduct = BundleProduct,
                                BundleInfo = BundleInfo,
                            }, isBuyable));
        }
    }
}
