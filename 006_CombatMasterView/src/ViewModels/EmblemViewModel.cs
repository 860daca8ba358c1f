using System;
using UnityEngine;
using Telnovik.Binding;
using CombatMaster.View.DOTweenAnim;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;

namespace CombatMaster.View.UI.ViewModels
{
    public partial class EmblemViewModel : APropertyBindableBehaviour
    {
        public static EntityType CurrentEquipmentRowSelected { get; set; }
        
        [SerializeField] private TweenScale _scaleAnim;
        [SerializeField] private TweenColorAlpha _alphaAnim;

        private EntityType _shopBundle;
        private EmblemInfo _emblemInfo;
        private Action<EntityType> _onEmblemSelected;
        private bool _isEquipped;
        private bool _isAvailable;

        [Bindable]
        private EntityType ShopBundle => _shopBundle;

        [Bindable]
        private EntityType BattlePassId => _shopBundle.GetBattlepass();

        [Bindable]
        private bool IsEquipped => _isEquipped;
				
				[Bindable]
				private bool IsSelected
				{
				    get;
				    set;
				}
				
				[Bindable]
				private bool IsAvailable => _isAvailable;

        [Bindable]
				private Sprite RarityIcon => _emblemInfo?.Rarity.Icon;
		
				[Bindable]
				private string RarityName => _emblemInfo?.Rarity.LangKey;
		
				[Bindable]
				private Color RarityColor => _emblemInfo?.Rarity.Color ?? Color.white;

        [Bindable]
				private string Name => _emblemInfo?.Name;
				
        [Bindable]
        private int LevelLockEmblem => _emblemInfo?.LevelLockEmblem ?? 0;

        [Bindable]
				private Sprite[] IconSheet => _emblemInfo?.IconSheet;

        [Bindable]
        private bool IsSecret => _emblemInfo?.Rarity.IsSecret ?? false;

		
		    [Bindable]
		    private float IconSpeed => _emblemInfo?.Icon_speed ?? 1f;

        [Bindable]
				public bool IsNew 
				{
				    get;
				    set;
				}

        [Bindable]
        private int IconState => _emblemInfo?.Icon_state ?? 0;
				
		    [Bindable]
        private int EquipState => _emblemInfo?.Icon_state ?? 0;
				
        [Bindable]
        private int Flag => _emblemInfo?.Flag ?? 0;



        public void Setup(
					EntityType shopBundle, 
					Action<EntityType> onEmblemSelected = null)
        {
            _shopBundle = shopBundle;
            _emblemInfo = EntityHelper._emblemInfos[_shopBundle];
            _onEmblemSelected = onEmblemSelected;
  	 	 		}

        private void OnEnable() 
        {
            _isEquipped = _shopBundle.IsEquipped(out _isAvailable);
            
            SetIconState();
        }

        private void OnDisable() 
        {
        }

        [Callable]
        private async void Equip()
        {
            SetEquipmentEmblemInfo();
            _isEquipped = true;
            SetIconState();
            _onEmblemSelected?.Invoke(_shopBundle);
        }

        [Callable]
        public void SelectEmblem()
        {
            EquipmentEmblemViewModel.Instance.EmblemInfo.RefreshBinding(_(nameof(IsSelected), true));
        }

        [Callable]
        private void OpenPreviewPopup()
        {
            InternalLocators.VFXController.Locate().PlaySound(Sounds.ui_click);
            PopupSystem.PushPopup("emblem_preview", this);
        }

        [Callable]
        private void OpenBundlePreview()
        {
            var bundleData = ShopEntitiesSystem.Instance.GetShopBundle(_shopBundle);
            if (bundleData == null)
            {
                return;
            }

            InternalLocators.VFXController.Locate().PlaySound(Sounds.ui_click);
            PopupSystem.PushPopup("bundle_preview", bundleData);        
        }
    
        [Callable]
        private void OpenBattlePass()
        {
            InternalLocators.VFXController.Locate().PlaySound(Sounds.ui_click);
            NavigationSystem.PushView("battlepass", _shopBundle.GetBattlepass());
        }
        
        [Callable]
        private void OpenDailyChallenges()
        {
            InternalLocators.VFXController.Locate().PlaySound(Sounds.ui_click);
            PopupSystem.Clear();
            NavigationSystem.PushView("dailychallenges", _shopBundle.GetBattlepass());
        }

        private void SetIconState()
        {
        }
    }
}
