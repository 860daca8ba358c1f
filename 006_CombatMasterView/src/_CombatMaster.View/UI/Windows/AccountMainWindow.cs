using System.Collections.Generic;
using CombatMaster.GDI;
using CombatMaster.View.Audio;
using CombatMaster.View.Content.Purchasing;
using CombatMaster.View.UI.ViewModels;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Telnovik.Binding;
using Telnovik.UI;
using PlayFab;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace CombatMaster.View.UI.Windows
{
	public class AccountMainWindow : SimpleOpenUIWindow<AccountMainWindow>
	{
		private enum NameFieldStatus
		{
			NotChanged = 0,
			Saving = 1,
			Engaged = 2,
			Min3Characters = 3,
			Offline = 4,
			Unavailable = 5,
			Done = 6
		}

		[SerializeField]
		private CallingCardViewModel _previewEquippedCallingCard;

		[SerializeField]
		private ShopLootViewModel _profileEmptyXpToken;

		[SerializeField]
		private ShopLootViewModel _weaponsEmptyXpToken;

		[SerializeField]
		private ShopLootViewModel _battlePassEmptyXpToken;

		[SerializeField]
		private ScrollRect _scrollRectTokens;

		[SerializeField]
		private Transform _tokensContainer;

		[SerializeField]
		private DoubleXpTokenViewModel _doubleXpTokenPrefab;

		[SerializeField]
		private ShopLootViewModel _shopDoubleXpTokenPrefab;

		[SerializeField]
		private TweenAnimsGroup _tokenActivateAnim;

		private GameObject _lastSelectedObject;

		private EntityType _activeTokenType;

		private EntityType _selectedTokenType;

		private List<(EntityType, int)> _tokenTypesAndCounts;

		private float _tokensScrollPosition;

		private NameFieldStatus _nameFieldStatus;

		[Bindable]
		private bool IsHaveNewEmblems
		{
			get
			{
                return false;
			}
			
		}

		[Bindable]
		private bool IsHaveNewPlayerCards
		{
			get
			{
                return false;
			} 
		}

		[Bindable]
		private NameFieldStatus Status
		{
			get { return NameFieldStatus.NotChanged; }
			set { }
		}

		private NameFieldStatus CurrentNameFieldStatus
		{
			get { return NameFieldStatus.NotChanged; }
		}

		private bool IsNameValid
		{
			get { return false; }
		}

		private bool HasNewPlayerCards
		{
			get { return false; }
		}

		private string CurrentPlayerName
		{
			get { return null; }
		}

		private Sprite TokenIcon
		{
			get { return null; }
		}

		private Color TokenRarityColor
		{
			get { return default(Color); }
		}

		[SerializeField]
		private EmblemViewModel _previewEquippedEmblem;
		
		
		[Callable]
		private void OpenWeaponProgressWindow()
		{
		}

		private void ShowEmblemsWindow()
		{
		}

		[Callable]
		private void OpenLevelsWindow()
		{
		}
		
		protected override void Show(bool instantly = false)
		{
		}

		private void UpdateLootView()
		{
		}

		[Bindable]
		private Sprite ActivateTokenIcon
		{
			get
			{
                return null;
			}
		}

		public void ShowSaveName(string message)
		{
		}

		private void SetupGameplayTokenViewModel(DoubleXpTokenViewModel model, EntityType type)
		{
		}

		private void UpdateStats()
		{
			
		}

		[Bindable]
		private Color ActivateTokenRarityColor
		{
			get
			{
				return default(Color);
			}
		}

		private void Update()
		{
		}

		private void OnPurchaseCompleted((bool, Product) result)
		{
		}
		
		public override GameObject DefaultFocused => null;

		protected override void Awake()
		{
		}

		private void OnTokenPurchased((bool, Product) result)
		{
		}
		
		[Callable]
		private void OpenStatsWindow()
		{
		}

		private void RefreshTokens()
		{
		}

		private void ActivateToken()
		{
		}

		[Callable]
		private void OpenPrestigeWindow()
		{
		}

		private void ScrollToActiveToken()
		{
		}

		[Callable]
		private void OpenEmblemsWindow()
		{
		}

		[Bindable]
		private string PlayerName
		{
			get
			{
				return null;
			}
		}

		public void ChangePlayerName(string newName)
		{
		}

		private void SelectToken(EntityType type)
		{
		}

		private void UpdateScrollbar()
		{
		}

		protected override void Hide(bool instantly)
		{
		}

		[Callable]
		private void OpenPlayerCardsWindow()
		{
		}

		private void OnTokenActivated()
		{
		}

		private void ResetNameStatus()
		{
		}

		private UniTaskVoid ActivateTokenAsync(string tokenId)
		{
			return default(UniTaskVoid);
		}

		private void SetupIngameTokenViewModel(DoubleXpTokenViewModel model, EntityType type)
		{
		}

		private void OnNameChanged()
		{
		}

		public void SaveName(string newName)
		{
		}

		public void SubmitName(string newName)
		{
		}

		private void ClearTokens()
		{
		}

		private void ShowPlayerCardsWindow()
		{
		}

		public override void MakeBindReadyAndRebindAll()
		{
		}
	}
}
