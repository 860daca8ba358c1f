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
				private Sprite RarityIcon => _emblemInfo != null ? ThemeManager.Instance.Theme?.GetRarityIcon(_emblemInfo.Rarity) : null;
		
				[Bindable]
				private string RarityName => _emblemInfo?.Rarity.GetLocalizationKey();
		
				[Bindable]
				private Color RarityColor => _emblemInfo != null && ThemeManager.Instance.Theme != null ? ThemeManager.Instance.Theme.GetRarityColor(_emblemInfo.Rarity) : Color.white;

        [Bindable]
				private string Name => _emblemInfo?.name;
				
        [Bindable]
        private int LevelLockEmblem => _emblemInfo?.LevelLock ?? 0;

        [Bindable]
				private Sprite[] IconSheet => _emblemInfo?.SpriteSheet;

        [Bindable]
        private bool IsSecret => _emblemInfo?.IsSecret ?? false;

		
		    [Bindable]
		    private float IconSpeed => _emblemInfo?.SpriteAnimationSpeed ?? 1f;

        [Bindable]
				public bool IsNew 
				{
				    get;
				    set;
				}

        [Bindable]
        private int IconState => _iconState;
				
		    [Bindable]
        private int EquipState => _isEquipped ? 1 : 0;
				
        [Bindable]
        private int Flag => _emblemInfo?.IsPremium == true ? 1 : 0;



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
            if (!_isAvailable)
                return;
            SetEquipmentEmblemInfo();
            _isEquipped = true;
            SetIconState();
            _onEmblemSelected?.Invoke(_shopBundle);
        }

        [Callable]
        public void SelectEmblem()
        {
            IsSelected = true;
            CurrentEquipmentRowSelected = _shopBundle;
            OnPropertyChanged(nameof(IsSelected));
            if (EquipmentEmblemViewModel.Instance)
                EquipmentEmblemViewModel.Instance.EmblemInfo.RefreshBinding(_shopBundle);
        }

        [Callable]
        private void OpenPreviewPopup()
        {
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

            PopupSystem.PushPopup("bundle_preview", bundleData);        
        }
    
        [Callable]
        private void OpenBattlePass()
        {
            NavigationSystem.PushView("battlepass", _shopBundle.GetBattlepass());
        }
        
        [Callable]
        private void OpenDailyChallenges()
        {
            PopupSystem.Clear();
            NavigationSystem.PushView("dailychallenges", _shopBundle.GetBattlepass());
        }

        private void SetIconState()
        {
            _iconState = _isEquipped ? 2 : _isAvailable ? 1 : 0;
            OnPropertyChanged();
        }
    }
}
