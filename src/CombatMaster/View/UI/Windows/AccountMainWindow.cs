/*
 * Runs the lobby account page: it shows the equipped emblem, lists the player's double-XP tokens,
 * edits the player's display name and opens the account sub-windows. Show resets the name status,
 * rebuilds the token list from the local profile and refreshes the emblem preview. Picking a token
 * entry calls SelectToken, which activates a token of that kind through LocalProfileController; on
 * success the list is rebuilt. A typed name is classified into Status, and a submitted name goes
 * to PlayFab; the returned name is written back into the local profile and the PlayerName binding
 * is refreshed.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using CombatMaster.View.UI.ViewModels;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Telnovik.Binding;
using Telnovik.UI;
using PlayFab;
using PlayFab.ClientModels;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace CombatMaster.View.UI.Windows
{
	public class AccountMainWindow : SimpleOpenUIWindow<AccountMainWindow>
	{
		/// <summary>
		/// States of the name field, shown through the Status binding and set by ResetNameStatus,
		/// ChangePlayerName and SaveName.
		/// </summary>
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

		/// <summary>
		/// One pair of token type and count per distinct kind held, rebuilt by RefreshTokens and
		/// read by UpdateLootView and SetupGameplayTokenViewModel, so RefreshTokens must run before
		/// either of them.
		/// </summary>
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
			get { return _nameFieldStatus; }
			// Raises the change notification on every assignment, even when the value is the same.
			set
			{
				_nameFieldStatus = value;
				OnPropertyChanged(nameof(Status));
			}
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
			// Read from the profile on each access, so once SaveName stores a new nickname, later
			// comparisons use it.
			get { return LocalProfileController.Instance.Profile.Sure().Raw.Nickname; }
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
		
		
		/// <summary>
		/// A direct cast, so the navigation methods throw InvalidCastException if Manager is not a
		/// LobbyUIManager.
		/// </summary>
		private LobbyUIManager Lobby => (LobbyUIManager)Manager;

		[Callable]
		private void OpenWeaponProgressWindow()
		{
			Lobby.Windows().AccountWeaponProgressWindow.Open();
		}

		private void ShowEmblemsWindow()
		{
			Lobby.Windows().EmblemsWindow.Open();
		}

		[Callable]
		private void OpenLevelsWindow()
		{
			Lobby.Windows().AccountLevelsWindow.Open();
		}
		
		protected override void Show(bool fromHistory = false)
		{
			base.Show(fromHistory);
			// Clears a leftover Saving, Done or error status from an earlier opening.
			ResetNameStatus();
			RefreshTokens();
			if (_previewEquippedEmblem)
				_previewEquippedEmblem.RefreshBinding(LocalProfileController.Instance.Profile.Sure().Raw.Character._equippedEmblem);
			OnPropertyChanged();
		}

		// An offer to buy tokens of a kind stands where the player holds none of that kind.
		private void UpdateLootView()
		{
			// The XpTokenType of each held kind; holding only weapon tokens hides the weapon offer
			// and shows the profile and battle pass offers.
			var held = _tokenTypesAndCounts.Select(token => GameBins.Entities.Get<DoubleXpTokenInfo>(token.Item1).XpTokenType).ToList();
			foreach (var (offer, kind) in new[] { (_profileEmptyXpToken, XpTokenType.Profile), (_weaponsEmptyXpToken, XpTokenType.Weapon), (_battlePassEmptyXpToken, XpTokenType.BattlePass) })
				if (offer)
					offer.gameObject.SetActive(!held.Contains(kind));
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
			// First throws when the type is absent, but callers pass types taken from this same
			// list. SelectToken is handed over as the callback for when the entry is picked.
			model.Setup(type, _tokenTypesAndCounts.First(token => token.Item1 == type).Item2, SelectToken);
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
			base.Awake();
		}

		private void OnTokenPurchased((bool, Product) result)
		{
		}
		
		[Callable]
		private void OpenStatsWindow()
		{
			Lobby.Windows().AccountStatsWindow.Open();
		}

		// One entry per kind of token held, with the count held.
		private void RefreshTokens()
		{
			ClearTokens();
			// Holding tokens [A, A, B] gives [(A, 2), (B, 1)], in order of first appearance.
			_tokenTypesAndCounts = LocalProfileController.Instance.Profile.Sure().XpTokens.Property.Value.GroupBy(token => token).Select(kind => (kind.Key, kind.Count())).ToList();
			if (_doubleXpTokenPrefab)
				foreach (var (type, _) in _tokenTypesAndCounts)
				{
					// Entries are children of _tokensContainer, so the next ClearTokens removes
					// them; activating each one lets an inactive prefab still produce visible
					// entries.
					var model = Instantiate(_doubleXpTokenPrefab, _tokensContainer);
					model.gameObject.SetActive(true);
					SetupGameplayTokenViewModel(model, type);
				}
			// Runs even without a prefab, so the buy offers still match the tokens held.
			UpdateLootView();
		}

		private void ActivateToken()
		{
			// The type goes through its string form and is parsed back in ActivateTokenAsync;
			// Forget starts the task without awaiting it.
			ActivateTokenAsync(_selectedTokenType.ToString()).Forget();
		}

		[Callable]
		private void OpenPrestigeWindow()
		{
			Lobby.Windows().AccountPrestigeWindow.Open();
		}

		private void ScrollToActiveToken()
		{
		}

		[Callable]
		private void OpenEmblemsWindow()
		{
			ShowEmblemsWindow();
		}

		[Bindable]
		private string PlayerName
		{
			get
			{
				return CurrentPlayerName;
			}
		}

		// The name field changed: unchanged, too short, or a new name to save.
		public void ChangePlayerName(string newName)
		{
			newName = newName?.Trim() ?? "";
			// With the current name "Alex": " Alex " trims to NotChanged, "Al" gives
			// Min3Characters and "Alexa" gives Engaged.
			Status = newName == CurrentPlayerName ? NameFieldStatus.NotChanged : newName.Length < 3 ? NameFieldStatus.Min3Characters : NameFieldStatus.Engaged;
		}

		// A token picked in the list: one of its kind is activated.
		private void SelectToken(EntityType type)
		{
			_selectedTokenType = type;
			ActivateToken();
		}

		private void UpdateScrollbar()
		{
		}

		protected override void Hide(bool toHistory)
		{
		}

		[Callable]
		private void OpenPlayerCardsWindow()
		{
			ShowPlayerCardsWindow();
		}

		private void OnTokenActivated()
		{
			if (_tokenActivateAnim)
				_tokenActivateAnim.PlayAnim();
			// The list is rebuilt from the profile so the entries and offers show the counts after
			// activation.
			RefreshTokens();
			OnPropertyChanged();
		}

		private void ResetNameStatus()
		{
			Status = NameFieldStatus.NotChanged;
		}

		private async UniTaskVoid ActivateTokenAsync(string tokenId)
		{
			var token = EntityType.Parse(tokenId);
			// A refused activation returns without changing _activeTokenType, refreshing or
			// playing the animation.
			if (!LocalProfileController.Instance.ActivateXpToken(token))
				return;
			_activeTokenType = token;
			OnTokenActivated();
		}

		private void SetupIngameTokenViewModel(DoubleXpTokenViewModel model, EntityType type)
		{
		}

		private void OnNameChanged()
		{
			OnPropertyChanged(nameof(PlayerName));
		}

		// A name of 3 characters or more, saved as the player's display name: refused when taken, or offline.
		public void SaveName(string newName)
		{
			newName = newName?.Trim() ?? "";
			// Short or unchanged names send no request; ChangePlayerName sets Min3Characters or
			// NotChanged instead.
			if (newName.Length < 3 || newName == CurrentPlayerName)
			{
				ChangePlayerName(newName);
				return;
			}
			// Without a PlayFab login no request is made and the field shows Offline.
			if (!PlayFabClientAPI.IsClientLoggedIn())
			{
				Status = NameFieldStatus.Offline;
				return;
			}
			// Set before the asynchronous call; one of the callbacks later replaces it with Done,
			// Unavailable or Offline.
			Status = NameFieldStatus.Saving;
			PlayFabClientAPI.UpdateUserTitleDisplayName(new UpdateUserTitleDisplayNameRequest { DisplayName = newName }, result =>
			{
				// Stores the name PlayFab returns, then OnNameChanged refreshes the PlayerName
				// binding.
				LocalProfileController.Instance.Profile.Sure().Raw.Nickname = result.DisplayName;
				Status = NameFieldStatus.Done;
				OnNameChanged();
			}, error => Status = error.Error == PlayFabErrorCode.NameNotAvailable ? NameFieldStatus.Unavailable : NameFieldStatus.Offline);
		}

		public void SubmitName(string newName)
		{
			SaveName(newName);
		}

		private void ClearTokens()
		{
			// Unity's Destroy is deferred to the end of the frame, so enumerating the children
			// while destroying them visits every entry.
			if (_tokensContainer)
				foreach (Transform token in _tokensContainer)
					Destroy(token.gameObject);
		}

		private void ShowPlayerCardsWindow()
		{
			Lobby.Windows().CallingCardsWindow.Open();
		}

		public override void MakeBindReadyAndRebindAll()
		{
			base.MakeBindReadyAndRebindAll();
		}
	}
}
