/*
 * Shows the current battle pass as a scrolling list of reward items and sells premium access and
 * extra levels through in-app purchases. Show looks up the active pass info, and most other
 * members read it, so Show must run first. The player's progress record is found in the profile's
 * pass list by matching pass type, and it is changed by copying it out, editing it and storing it
 * back through ShownBattlePassData. Each purchase callback updates that record, then calls
 * Refresh, which raises property changes and sets up each visible scroller cell again.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using EnhancedUI.EnhancedScroller;
using Cysharp.Threading.Tasks;
using Telnovik.Audio;
using Telnovik.Binding;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using CombatMaster.Client.Profile.Store;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.View.DOTweenAnim;

namespace CombatMaster.View.UI
{
	public class AAReportBattlePassTab : APropertyBindableBehaviour
	{
		public void Show(EntityType selectedLootId = default, bool animated = false, bool instant = false)
		{
			// The pass info is looked up before the object is activated and refreshed, because
			// refreshing reads its end time, levels and items.
			_battlePassInfo = GameBins.Entities.Get<BattlePassInfo>(GameBins.Entities.Loot.CurrentBattlePass);
			gameObject.SetActive(true);
			Refresh();
		}

		[Callable]
		private void BuyBattlePass()
		{
			// This flag is cleared in OnBattlePassPurchased whether or not the purchase succeeded.
			m_buyRequested = true;
			// Premium entry is requested as a non-consumable product, so it is owned once, and the
			// result goes to OnBattlePassPurchased.
			InAAPManage.Buy(InAAPManage.GetProduct(_battlePassInfo.PremiumEnterStoreKey, _battlePassInfo.Type, ProductType.NonConsumable, default), OnBattlePassPurchased);
		}

		[Callable]
		private void BuyBattlePassLevels()
		{
			// Extra levels are consumable, so they can be bought again and again, and the result
			// goes to OnBattlePassLevelsPurchased.
			InAAPManage.Buy(InAAPManage.GetProduct(_battlePassInfo.AddLevelsStoreKey, _battlePassInfo.Type, ProductType.Consumable, default), OnBattlePassLevelsPurchased);
		}

		[SerializeField]
		private EnhancedScroller _scroller;

		[SerializeField]
		private BattlePassItemViewModel _itemPreview;

		[SerializeField]
		private TweenAnimsGroup _currentLevelAnimGroup;

		[SerializeField]
		private TweenAnimsGroup _levelUpAnimGroup;

		[SerializeField]
		private TweenColorAlpha _tweenSwitchScreen;

		[SerializeField]
		private AudioItem _levelUp;

		[SerializeField]
		private AudioItem _counterLevels;

		[SerializeField]
		private float _levelUpAnimationDuration;

		[SerializeField]
		private float _doubleClickDelay;

		private BattlePassInfo _battlePassInfo;

		/// <summary>
		/// This holds the index of the reward cell the player last tapped, and OnSelect writes it.
		/// </summary>
		private int _lastSelectedIndex;

		private BattlePassData m_lastShownBattlePassData;

		private BattlePassData m_lastShownIAPBattlePassData;

		private short m_scrollerPosition;

		private float m_lastSelectTime;

		private bool m_wasOnScreenEnable;

		private bool m_buyRequested;

		private bool m_isLevelUpPlaying;

		private bool m_isAnimatedState;

		private enum BattlePassBuyButtonState
		{
			Buy = 0,
			BuyLevels = 1,
			Complete = 2,
			Ended = 3,
		}

		private bool HasInfinityLevels()
		{
			return default(bool);
		}

		private BattlePassData ShownBattlePassData
		{
			get
			{
				return GetShownBattlePassData();
			}
			set
			{
				var passes = Player.Profile.Loot._battlePassDatas;
				// This replaces the entry whose id matches. If the profile has no entry for this
				// pass, FindIndex returns -1 and the list indexer throws.
				passes[passes.FindIndex(pass => pass.BattlePassId == value.BattlePassId)] = value;
			}
		}

		public UniTask PlayAnimationProgress(BattlePassData fromData, float delay = 0f, bool forceSelectFirst = false)
		{
			return default(UniTask);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		private void OnBattlePassPurchased(ValueTuple<bool, Product> result)
		{
			m_buyRequested = false;
			if (!result.Item1)
				return;
			// The record is read, marked bought and stored back before the level is raised, so
			// SetRealLevel works on the bought copy.
			var data = ShownBattlePassData;
			data.IsBought = true;
			ShownBattlePassData = data;
			// The bonus levels are capped at the pass maximum. With RealLevel 10, 5 bonus levels
			// and MaxLevel 100, the target is 15; with RealLevel 98, it is capped at 100.
			SetRealLevel((uint)Math.Min(RealLevel + _battlePassInfo.PremiumEnterAdditionLevels, _battlePassInfo.MaxLevel));
			Refresh();
			// Refresh runs before the popup, so the tab already shows the bought state behind it.
			FindObjectOfType<LobbyUIManager>().Popups().BattlePassPurchasedPopup.Show(PopUps.BattlePassPurchasedPopup.EState.Enter);
		}

		private bool IsDoubleXpActive()
		{
			return default(bool);
		}

		[Bindable]
		private object[] TimeToEndBattlePass
		{
			get
			{
				return GetTimeToEnd();
			}
		}

		[Bindable]
		private bool IsAnimatedState
		{
			get
			{
				return default(bool);
			}
			set
			{
			}
		}

		private void SetLevelUpped
			(bool value)
		{
		}

		[Bindable]
		private Collection BattlePassItems
		{
			get
			{
				// The null-conditional lets bindings that are read before Show build a collection
				// without throwing.
				return new Collection(_battlePassInfo?.AllBattlePassItems);
			}
		}

		public void Refresh
			()
		{
			OnPropertyChanged();
			// Only cells that already exist are set up again with the updated record; the
			// scroller's data is not reloaded.
			foreach (var cell in _scroller.Cells)
				OnCellViewCreated(cell.gameObject, cell.data, cell.dataIndex);
		}

		[Bindable]
		private BattlePassBuyButtonState
			BattlePassBuyButton
		{
			get
			{
				return GetBuyButtonState();
			}
		}

		private bool GetLevelUpped()
		{
			return default(bool);
		}

		private void SetLevelUpPlayingFlag(bool value)
		{
		}

		private object[] GetTimeToEnd()
		{
			// The remaining time is cut to whole days and hours, so 2 days 5 hours 40 minutes
			// gives {2, 5}. A pass that has already ended gives {0, 0}.
			var left = (DateTime)_battlePassInfo.DateTimeEnd - AccountManager.PreciseTime;
			return left > TimeSpan.Zero ? new object[] { left.Days, left.Hours } : new object[] { 0, 0 };
		}

		private uint GetTargetLevel()
		{
			return default(uint);
		}

		public void ShowWithSelection(EntityType selectedLootId = default, bool animated = false, bool instant = false)
		{
		}

		private BattlePassBuyButtonState GetBuyButtonState()
		{
			// The end time is checked first, so an expired pass shows Ended even if it was never
			// bought. Complete applies only to a bought pass at or above MaxLevel. For example, a
			// bought pass at level 40 of 100 that has not ended gives BuyLevels.
			return (DateTime)_battlePassInfo.DateTimeEnd <= AccountManager.PreciseTime ? BattlePassBuyButtonState.Ended
				: !IsBoughtBattlePass ? BattlePassBuyButtonState.Buy
				: RealLevel >= _battlePassInfo.MaxLevel ? BattlePassBuyButtonState.Complete : BattlePassBuyButtonState.BuyLevels;
		}

		[Bindable]
		private bool IsLevelUpped
		{
			get
			{
				return default(bool);
			}
			set
			{
			}
		}

		public void ShowAndRefresh(EntityType selectedLootId = default, bool animated = false, bool instant = false)
		{
		}

		private void UpdateBuyButton()
		{
		}

		public void Close()
		{
		}

		private UniTask PlayLevelUpAsync(float delay = 0f)
		{
			return default(UniTask);
		}

		private void PlayLevelUp(float delay = 0f)
		{
		}

		private int GetRealLevel()
		{
			return ShownBattlePassData.Level;
		}

		private void SetRealLevel(uint level)
		{
			var data = ShownBattlePassData;
			// Max means experience only goes up. If the player already has more experience than
			// the target level needs, the record is left as it is.
			data.TotalExperience = Math.Max(data.TotalExperience, _battlePassInfo.GetTotalExperience((byte)level));
			ShownBattlePassData = data;
		}

		private void OnBattlePassLevelsPurchased(ValueTuple<bool, Product> result)
		{
			if (!result.Item1)
				return;
			// With RealLevel 95, BuyLevelsAmount 10 and MaxLevel 100, the target is capped at 100.
			// No level above the maximum is ever requested.
			SetRealLevel((uint)Math.Min(RealLevel + _battlePassInfo.BuyLevelsAmount, _battlePassInfo.MaxLevel));
			Refresh();
		}

		private bool IsInfinity()
		{
			return default(bool);
		}

		[Bindable]
		private int RealLevel
		{
			get
			{
				return GetRealLevel();
			}
		}

		[Bindable]
		private bool IsLevelUpPlaying
		{
			get
			{
				return default(bool);
			}
			set
			{
			}
		}

		[Bindable]
		private bool BattlePassDoubleXpEnabled
		{
			get
			{
				return default(bool);
			}
		}

		[Bindable]
		private bool IsBoughtBattlePass
		{
			get
			{
				return ShownBattlePassData.IsBought;
			}
		}

		public UnityEngine.GameObject CurrentLevelObject
		{
			get
			{
				return null;
			}
		}

		private void RefreshItems()
		{
		}

		[Bindable]
		private bool IsBattlePassInfinity
		{
			get
			{
				return default(bool);
			}
		}

		[Bindable]
		private int CurrentLevel
		{
			get
			{
				return GetRealLevel();
			}
		}

		private void OnDisable()
		{
		}

		private void OnEnable()
		{
		}

		private void OnSelect(short dataIndex
			)
		{
			_lastSelectedIndex = dataIndex;
			// Passing true includes inactive children, so the detail panel is found even while it
			// is hidden.
			GetComponentInChildren<UnlockedOnLevelViewModel>(true).Setup(dataIndex);
		}

		private void Update()
		{
		}

		private UniTask SwitchScreenAsync(float delay = 0f)
		{
			return default(UniTask);
		}

		private UniTaskVoid HandlePurchaseAsync(ValueTuple<bool, Product> result)
		{
			return default(UniTaskVoid);
		}

		private void OnCellViewCreated(GameObject cellView, object data, int dataIndex)
		{
			// Each cell receives its item, the current progress record and OnSelect as its tap
			// callback.
			cellView.GetComponent<BattlePassItemViewModel>().Setup((BattlePassItem)data, ShownBattlePassData, OnSelect);
		}

		private BattlePassData GetShownBattlePassData()
		{
			// If the profile has no entry for this pass type, Find returns the default value
			// instead of throwing.
			return Player.Profile.Loot._battlePassDatas.Find(pass => pass.BattlePassId == _battlePassInfo.Type);
		}

		public UniTask AnimateProgress(BattlePassData fromData, float delay = 0f, bool forceSelectFirst = false)
		{
			return default(UniTask);
		}

		private bool GetDoubleXpEnabled()
		{
			return default(bool);
		}

		private void ScrollToCurrentLevel(float delay = 0f)
		{
		}

		private void SetAnimatedState(bool value)
		{
		}

		private bool GetAnimatedState()
		{
			return default(bool);
		}
	}
}
