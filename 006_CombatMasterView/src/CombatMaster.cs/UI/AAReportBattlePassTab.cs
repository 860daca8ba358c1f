using System;
using UnityEngine;
using UnityEngine.Purchasing;
using EnhancedUI.EnhancedScroller;
using Cysharp.Threading.Tasks;
using Telnovik.Audio;
using Telnovik.Binding;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.Client.Profile.Store;
using CombatMaster.View.UI.ViewModels;
using CombatMaster.View.DOTweenAnim;

namespace CombatMaster.View.UI
{
	public class AAReportBattlePassTab : APropertyBindableBehaviour
	{
		public void Show(EntityType selectedLootId = default, bool animated = false, bool instant = false)
		{
		}

		[Callable]
		private void BuyBattlePass()
		{
		}

		[Callable]
		private void BuyBattlePassLevels()
		{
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
			bool b;
			b = default(bool);
			return b;
		}

		private BattlePassData ShownBattlePassData
		{
			get
			{
				return default(BattlePassData);
			}
		}

		public UniTask PlayAnimationProgress(BattlePassData fromData, float delay = 0f, bool forceSelectFirst = false)
		{
			return default(UniTask);
		}

		public void Hide()
		{
		}

		private void OnBattlePassPurchased(ValueTuple<bool, Product> result)
		{
		}

		private bool IsDoubleXpActive()
		{
			bool b;
			b = default(bool);
			return b;
		}

		[Bindable]
		private object[] TimeToEndBattlePass
		{
			get
			{
				return null;
			}
		}

		[Bindable]
		private bool IsAnimatedState
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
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
				return null;
			}
		}

		public void Refresh
			()
		{
		}

		[Bindable]
		private BattlePassBuyButtonState
			BattlePassBuyButton
		{
			get
			{
				BattlePassBuyButtonState
					b;
				b = default(BattlePassBuyButtonState);
				return b;
			}
		}

		private bool GetLevelUpped()
		{
			bool b;
			b = default(bool);
			return b;
		}

		private void SetLevelUpPlayingFlag(bool value)
		{
		}

		private object[] GetTimeToEnd()
		{
			return null;
		}

		private uint GetTargetLevel()
		{
			uint b;
			b = default(uint);
			return b;
		}

		public void ShowWithSelection(EntityType selectedLootId = default, bool animated = false, bool instant = false)
		{
		}

		private BattlePassBuyButtonState GetBuyButtonState()
		{
			BattlePassBuyButtonState b;
			b = default(BattlePassBuyButtonState);
			return b;
		}

		[Bindable]
		private bool IsLevelUpped
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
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
			int b;
			b = default(int);
			return b;
		}

		private void SetRealLevel(uint level)
		{
		}

		private void OnBattlePassLevelsPurchased(ValueTuple<bool, Product> result)
		{
		}

		private bool IsInfinity()
		{
			bool b;
			b = default(bool);
			return b;
		}

		[Bindable]
		private int RealLevel
		{
			get
			{
				int b;
				b = default(int);
				return b;
			}
		}

		[Bindable]
		private bool IsLevelUpPlaying
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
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
				bool b;
				b = default(bool);
				return b;
			}
		}

		[Bindable]
		private bool IsBoughtBattlePass
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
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
				bool b;
				b = default(bool);
				return b;
			}
		}

		[Bindable]
		private int CurrentLevel
		{
			get
			{
				int b;
				b = default(int);
				return b;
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
		}

		private BattlePassData GetShownBattlePassData()
		{
			return default(BattlePassData);
		}

		public UniTask AnimateProgress(BattlePassData fromData, float delay = 0f, bool forceSelectFirst = false)
		{
			return default(UniTask);
		}

		private bool GetDoubleXpEnabled()
		{
			bool b;
			b = default(bool);
			return b;
		}

		private void ScrollToCurrentLevel(float delay = 0f)
		{
		}

		private void SetAnimatedState(bool value)
		{
		}

		private bool GetAnimatedState()
		{
			bool b;
			b = default(bool);
			return b;
		}
	}
}
