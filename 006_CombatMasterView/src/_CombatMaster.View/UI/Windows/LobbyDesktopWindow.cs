using Telnovik.UI;
using UnityEngine;
using Telnovik.Binding;
using CombatMaster.GDI;

namespace CombatMaster.View.UI.Windows
{
	public class LobbyDesktopWindow : SimpleOpenUIWindow<LobbyDesktopWindow>
	{
		[SerializeField]
		private GameModeSelectorPanel _gameModeSelectorPanel;

		[SerializeField]
		private RectTransform _selectedGameModeCombatZoneRect;

		[SerializeField]
		private RectTransform _checkQuitReadyRectTransform;

		private bool _isQuitRequested;

		private static bool _isReturningFromMatch;

		private static MatchInfo _pendingMatchInfo;

		[Callable]
		private void OpenLeaderboardsWindow()
		{
		}

		[Bindable]
		private bool IsQuickPlayMatch
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
			}
		}

		[Bindable]
		private bool IsCombatZoneGameModeSelected(CombatZoneGameMode gameMode)
		{
			bool b;
			b = default(bool);
			return b;
		}

		[Bindable]
		private bool IsMultiplayerMatchMaking
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
			}
		}

		[Bindable]
		private bool IsWorkoutMatchMaking
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
			}
		}

		[Callable]
		private void WorkoutPlay()
		{
		}

		private void RefreshPlayButtons()
		{
		}

		[Callable]
		private void OpenCustomGame()
		{
		}

		[Bindable]
		private bool IsHaveNewFriend
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
			}
		}

		private bool IsMatchLeagueActive(MatchLeague matchLeague)
		{
			bool b;
			b = default(bool);
			return b;
		}

		[Callable]
		private void OpenDailyChallengesWindow()
		{
		}

		private bool IsQuickPlayGameModeActive(QuickPlayGameMode gameMode)
		{
			bool b;
			b = default(bool);
			return b;
		}

		private string GetMatchModeTitle()
		{
			return null;
		}

		[Callable]
		private void OpenQuickPlayMenu()
		{
		}

		[Bindable]
		private Collection RedTeam
		{
			get
			{
				return null;
			}
		}

		private LobbyPlayState GetCurrentPlayState()
		{
			LobbyPlayState b;
			b = default(LobbyPlayState);
			return b;
		}

		[Bindable]
		private string SelectedCombatZoneGameModeFormatted
		{
			get
			{
				return null;
			}
		}

		private void OnLobbyEvent(LobbyEventData data)
		{
		}

		private object[] GetConnectedRedTeamArgs()
		{
			return null;
		}

		[Bindable]
		private object[] ConnectedRedTeamPlayersCount
		{
			get
			{
				return null;
			}
		}

		[Bindable]
		private bool IsQuickPlayGameModeSelected(QuickPlayGameMode gameMode)
		{
			bool b;
			b = default(bool);
			return b;
		}

		private void OnRoomChanged()
		{
		}

		private void OnPlayersChanged()
		{
		}

		private void OnFriendsChanged()
		{
		}

		private void OnMatchLeagueChanged()
		{
		}

		public static CombatZoneGameMode GetSelectedCombatZoneGameMode()
		{
			return default(CombatZoneGameMode);
		}

		[Bindable]
		private bool IsStandalonePlatform
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
			}
		}

		[Callable]
		private void SelectMatchLeague(MatchLeague matchLeague)
		{
		}

		public static bool GetIsReturningFromMatch()
		{
			bool b;
			b = default(bool);
			return b;
		}

		[Bindable]
		private bool IsCombatZoneMenuOpen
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

		private void OnQuickPlayGameModeChanged()
		{
		}

		private void OnCombatZoneGameModeChanged()
		{
		}

		[Bindable]
		private Sprite MatchModeIcon
		{
			get
			{
				return null;
			}
		}

		public static MatchInfo CurrentMatchInfo
		{
			get
			{
				return null;
			}
			private set
			{
			}
		}

		[Callable]
		private void QuickPlay()
		{
		}

		protected override void Hide(bool instant)
		{
		}

		public override bool IsFullscreen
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
		private bool IsMatchLeagueSelected(MatchLeague matchLeague)
		{
			bool b;
			b = default(bool);
			return b;
		}

		private bool GetIsMultiplayerMatchMaking()
		{
			bool b;
			b = default(bool);
			return b;
		}

		public static void ApplyMatchLeague(MatchLeague value)
		{
		}

		private void OnPlayStateChanged()
		{
		}

		public static bool IsMatchMakingRequested
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
			}
			private set
			{
			}
		}

		[Callable]
		private void LeaveCustomGame()
		{
		}

		[Callable]
		private void OpenSettingsWindow()
		{
		}

		public static CombatZoneGameMode SelectedCombatZoneGameMode
		{
			get
			{
				return default(CombatZoneGameMode);
			}
			set
			{
			}
		}

		private bool GetIsCombatZoneMenuOpen()
		{
			bool b;
			b = default(bool);
			return b;
		}

		[Bindable]
		private int PlayersCount
		{
			get
			{
				int b;
				b = default(int);
				return b;
			}
		}

		private void OnCustomGameLeft()
		{
		}

		[Bindable]
		private bool EnableHubButton
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
			}
		}

		private void OnDailyChallengesChanged()
		{
		}

		private void OnSettingsClosed()
		{
		}

		[Bindable]
		private LobbyPlayState PlayState
		{
			get
			{
				LobbyPlayState b;
				b = default(LobbyPlayState);
				return b;
			}
		}

		[Callable]
		private void BattleRoyalePlay()
		{
		}

		[Callable]
		private void SelectCombatZoneGameMode(CombatZoneGameMode gameMode)
		{
		}

		[Bindable]
		private QuickPlayGameMode SelectedQuickPlayGameMode
		{
			get
			{
				return default(QuickPlayGameMode);
			}
		}

		[Callable]
		private void SearchAndDestroyPlay()
		{
		}

		private void OnTeamsChanged()
		{
		}

		[Callable]
		private void ClickPromoBundle(PromoVideoKind promoVideoType)
		{
		}

		[Bindable]
		private bool IsTeamLess
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
			}
		}

		private string GetSelectedQuickPlayTitle()
		{
			return null;
		}

		private void OnPromoChanged()
		{
		}

		[Bindable]
		private object[] ConnectedBlueTeamPlayersCount
		{
			get
			{
				return null;
			}
		}

		public static MatchLeague SelectedMatchLeague
		{
			get
			{
				return default(MatchLeague);
			}
			set
			{
			}
		}

		[Bindable]
		private object[] ConnectedPlayersCount
		{
			get
			{
				return null;
			}
		}

		[Callable]
		private void OpenFriendsWindow()
		{
		}

		[Callable]
		private void SelectQuickPlayGameMode(QuickPlayGameMode gameMode)
		{
		}

		private void OnMatchMakingStateChanged()
		{
		}

		[Callable]
		private void OpenCombatMasterHubWindow()
		{
		}

		[Bindable]
		private Collection Players
		{
			get
			{
				return null;
			}
		}

		private void Update()
		{
		}

		private LobbyPlayState ResolvePlayState()
		{
			LobbyPlayState b;
			b = default(LobbyPlayState);
			return b;
		}

		[Bindable]
		private bool IsDailyChallengesCompleted
		{
			get
			{
				bool b;
				b = default(bool);
				return b;
			}
		}

		public override bool AllowBack()
		{
			bool b;
			b = default(bool);
			return b;
		}

		private void UpdateQuitReady()
		{
		}

		private bool GetIsHaveNewFriend()
		{
			bool b;
			b = default(bool);
			return b;
		}

		[Callable]
		private void CombatMasterPlay()
		{
		}

		[Bindable]
		private string SelectedQuickPlayGameModeFormatted
		{
			get
			{
				return null;
			}
		}

		private void BindPlayerItem(GameObject item, object data, int index)
		{
		}

		[Bindable]
		private PromoVideoKind PromoVideoType
		{
			get
			{
				PromoVideoKind b;
				b = default(PromoVideoKind);
				return b;
			}
		}

		[Callable]
		private void OpenComingSoon()
		{
		}

		public static QuickPlayGameMode CurrentQuickPlayGameMode
		{
			get
			{
				return default(QuickPlayGameMode);
			}
			set
			{
			}
		}

		private void OnMatchInfoUpdated()
		{
		}

		public static void StoreMatchLeague(MatchLeague value)
		{
		}

		[Bindable]
		private MatchLeague MatchLeagueShield
		{
			get
			{
				return default(MatchLeague);
			}
		}

		private void BindTeamPlayerItem(GameObject item, object data, int index)
		{
		}

		protected override void Show(bool instant)
		{
		}

		private void SubscribeEvents()
		{
		}

		[Callable]
		private void CombatMasterCaribbeanPlay()
		{
		}

		private void UnsubscribeEvents()
		{
		}

		private void StartMatchMaking()
		{
		}

		private void CancelMatchMaking()
		{
		}

		private void ApplyCombatZoneGameMode(CombatZoneGameMode gameMode)
		{
		}

		[Callable]
		private void DemonSlayerCaribbeanNightPlay()
		{
		}

		[Bindable]
		private MatchLeague MatchLeague
		{
			get
			{
				return default(MatchLeague);
			}
		}

		public override void MakeBindReadyAndRebindAll()
		{
		}

		public static void UpdateMatchLeague(MatchLeague value)
		{
		}

		[Callable]
		private void OpenCombatZoneMenu()
		{
		}

		private PromoVideoKind GetPromoVideo()
		{
			PromoVideoKind b;
			b = default(PromoVideoKind);
			return b;
		}

		[Callable]
		private void QuitOnDesktop()
		{
		}

		private void OnDestroy()
		{
		}

		[Bindable]
		private Collection BlueTeam
		{
			get
			{
				return null;
			}
		}

		[Callable]
		private void ArmsRacePlay()
		{
		}

		private enum PromoVideoKind
		{
			None = 0,

			Skull = 1,

			RedCat = 2,

			Racer = 3
		}

		private enum LobbyPlayState
		{
			Default = 0,

			CustomRoom = 1,

			MatchMaking = 2
		}
	}
}
