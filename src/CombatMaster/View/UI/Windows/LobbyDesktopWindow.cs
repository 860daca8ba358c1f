/*
 * Runs the desktop lobby screen: `[Bindable]` members feed the UI binding layer and `[Callable]`
 * methods receive button actions. Every play button goes through `Play`, which looks up a match
 * description in the game data and stores it in the static `CurrentMatchInfo`. `StartMatchMaking`
 * then asks the lobby manager to search, using that match, the mode and the static
 * `SelectedMatchLeague`. Selections (league, quick-play mode, combat-zone mode) live in static
 * members, so they outlive a single window instance and other code can read them. Each action that
 * changes state calls `OnPropertyChanged` so bound views re-read their values.
 */
using Telnovik.UI;
using UnityEngine;
using Telnovik.Binding;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Cysharp.Threading.Tasks;
using MatchLeague = CombatMaster.View.UI.LeagueType;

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

		/// <summary>
		/// Backing store for the static `CurrentMatchInfo` property; `Play` writes it and
		/// `StartMatchMaking` passes it on.
		/// </summary>
		private static MatchInfo _pendingMatchInfo;

		/// <summary>
		/// A direct cast, so it throws `InvalidCastException` if the window's `Manager` is some
		/// other manager type.
		/// </summary>
		private LobbyUIManager LobbyManager => (LobbyUIManager)Manager;

		[Callable]
		private void OpenLeaderboardsWindow()
		{
			LobbyManager.Windows().LeaderboardsWindow.Open();
		}

		[Bindable]
		private bool IsQuickPlayMatch
		{
			get
			{
				return false;
			}
		}

		[Bindable]
		private bool IsCombatZoneGameModeSelected(CombatZoneGameMode gameMode)
		{
			return false;
		}

		[Bindable]
		private bool IsMultiplayerMatchMaking
		{
			get
			{
				return false;
			}
		}

		[Bindable]
		private bool IsWorkoutMatchMaking
		{
			get
			{
				return false;
			}
		}

		[Callable]
		private void WorkoutPlay()
		{
			Play(Quadania.GameMode.Workout);
		}

		private void RefreshPlayButtons()
		{
		}

		[Callable]
		private void OpenCustomGame()
		{
			LobbyManager.Windows().CustomGameWindow.Open();
		}

		[Bindable]
		private bool IsHaveNewFriend
		{
			get
			{
				return false;
			}
		}

		private bool IsMatchLeagueActive(MatchLeague matchLeague)
		{
			return false;
		}

		[Callable]
		private void OpenDailyChallengesWindow()
		{
			LobbyManager.Windows().DailyChallengesWindow.Open();
		}

		private bool IsQuickPlayGameModeActive(QuickPlayGameMode gameMode)
		{
			return false;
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
			return default(LobbyPlayState);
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
			return false;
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
				return false;
			}
		}

		[Callable]
		private void SelectMatchLeague(MatchLeague matchLeague)
		{
			// Writes the shared static league, which `StartMatchMaking` later sends with each
			// search request.
			SelectedMatchLeague = matchLeague;
			// Refreshes bindings such as `IsMatchLeagueSelected`, so the newly chosen league shows
			// as highlighted.
			OnPropertyChanged();
		}

		public static bool GetIsReturningFromMatch()
		{
			return false;
		}

		[Bindable]
		private bool IsCombatZoneMenuOpen
		{
			get
			{
				return false;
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
				return _pendingMatchInfo;
			}
			private set
			{
				_pendingMatchInfo = value;
			}
		}

		[Callable]
		private void QuickPlay()
		{
			// Enum-to-enum casts go by numeric value, so each `QuickPlayGameMode` member must have
			// the same number as the matching `Quadania.GameMode` member.
			Play((Quadania.GameMode)CurrentQuickPlayGameMode);
		}

		protected override void Hide(bool toHistory)
		{
		}

		public override bool IsFullscreen
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		[Bindable]
		private bool IsMatchLeagueSelected(MatchLeague matchLeague)
		{
			// Each league button asks with its own value, and only the one equal to the stored
			// league returns true.
			return SelectedMatchLeague == matchLeague;
		}

		private bool GetIsMultiplayerMatchMaking()
		{
			return false;
		}

		public static void ApplyMatchLeague(MatchLeague value)
		{
		}

		private void OnPlayStateChanged()
		{
		}

		/// <summary>
		/// Set to true by `StartMatchMaking` before the search is requested.
		/// </summary>
		public static bool IsMatchMakingRequested { get; private set; }

		[Callable]
		private void LeaveCustomGame()
		{
		}

		[Callable]
		private void OpenSettingsWindow()
		{
			LobbyManager.Windows().SettingsWindow.Open();
		}

		public static CombatZoneGameMode SelectedCombatZoneGameMode { get; set; }

		private bool GetIsCombatZoneMenuOpen()
		{
			return false;
		}

		[Bindable]
		private int PlayersCount
		{
			get
			{
				return 0;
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
				return false;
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
				return default(LobbyPlayState);
			}
		}

		[Callable]
		private void BattleRoyalePlay()
		{
			Play(Quadania.GameMode.BattleRoyale);
		}

		[Callable]
		private void SelectCombatZoneGameMode(CombatZoneGameMode gameMode)
		{
			// Stores the choice first, so `GetSelectedCombatZoneGameMode` and bindings see it
			// while matchmaking starts.
			ApplyCombatZoneGameMode(gameMode);
			// Converted by numeric value, like the quick-play cast.
			Play((Quadania.GameMode)gameMode);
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
			Play(Quadania.GameMode.SearchAndDestroy);
		}

		private void OnTeamsChanged()
		{
		}

		[Callable]
		private void ClickPromoBundle(PromoVideoKind promoVideoType)
		{
			// Picks a bundle that has a promo video and whose name contains the enum member's
			// name; for example `RedCat` matches a bundle name containing "RedCat". `Forget`
			// starts the UniTask without awaiting it, so this method returns at once.
			LobbyManager.Popups().ShopBundlePromoVideoScreen.PlayShopBundleProp(GameBins.Entities.Loot.ShopBundleLootInfos.Find(bundle => bundle.HasPromoVideo && bundle.name.Contains(promoVideoType.ToString()))).Forget();
		}

		[Bindable]
		private bool IsTeamLess
		{
			get
			{
				return false;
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

		public static MatchLeague SelectedMatchLeague { get; set; }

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
			LobbyManager.Windows().FriendsWindow.Open();
		}

		[Callable]
		private void SelectQuickPlayGameMode(QuickPlayGameMode gameMode)
		{
			CurrentQuickPlayGameMode = gameMode;
			// Only stores the mode; the match starts when `QuickPlay` is called.
			OnPropertyChanged();
		}

		private void OnMatchMakingStateChanged()
		{
		}

		[Callable]
		private void OpenCombatMasterHubWindow()
		{
			LobbyManager.Windows().CombatMasterHubWindow.Open();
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
			return default(LobbyPlayState);
		}

		[Bindable]
		private bool IsDailyChallengesCompleted
		{
			get
			{
				return false;
			}
		}

		public override bool AllowBack()
		{
			return false;
		}

		private void UpdateQuitReady()
		{
		}

		private bool GetIsHaveNewFriend()
		{
			return false;
		}

		[Callable]
		private void CombatMasterPlay()
		{
			Play(Quadania.GameMode.CombatMaster);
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
				return default(PromoVideoKind);
			}
		}

		[Callable]
		private void OpenComingSoon()
		{
		}

		/// <summary>
		/// Static, so the last chosen mode stays selected across lobby visits; `TeamDeathMatch`
		/// applies until someone picks another.
		/// </summary>
		public static QuickPlayGameMode CurrentQuickPlayGameMode { get; set; } = QuickPlayGameMode.TeamDeathMatch;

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

		protected override void Show(bool fromHistory)
		{
			// Re-raises change notification on each show, so bound views pick up any static state
			// changed while the window was hidden.
			OnPropertyChanged();
		}

		private void SubscribeEvents()
		{
		}

		[Callable]
		private void CombatMasterCaribbeanPlay()
		{
			// "Caribbean" is a substring test against the map info's name, not an exact map id.
			Play(Quadania.GameMode.CombatMaster, "Caribbean");
		}

		private void UnsubscribeEvents()
		{
		}

		// The match of the mode (on the named map, if any) from the game data, searched in the selected league.
		private void Play(Quadania.GameMode mode, string map = null)
		{
			// `OfType` skips entries that are not `MatchInfo`. The first match with an equal mode
			// wins, and the map test applies only when a name is given. For example,
			// `Play(CombatMaster, "Caribbean")` takes the first CombatMaster match whose `MapId`
			// resolves through `TryGetInfo` to an info with "Caribbean" in its name. If nothing
			// matches, `FirstOrDefault` leaves `CurrentMatchInfo` null, and that null is still
			// passed to the search. The lookup itself filters only by mode and map.
			CurrentMatchInfo = GameBins.Entities.Matches.Infos.OfType<MatchInfo>().FirstOrDefault(m =>
				m.Mode == mode && (map == null || GameBins.Entities.TryGetInfo(m.MapId, out var info) && info.name.Contains(map)));
			// Must run after the assignment above, because `StartMatchMaking` reads
			// `CurrentMatchInfo`.
			StartMatchMaking(mode);
		}

		private void StartMatchMaking(Quadania.GameMode mode)
		{
			// Raised before the request, so bindings refreshed below already see matchmaking as
			// requested.
			IsMatchMakingRequested = true;
			// The outcome of this "Try" call is not checked here; the method goes on to notify
			// bindings either way.
			LobbyManager.TryStartSearchMatch(SelectedMatchLeague, mode, CurrentMatchInfo);
			OnPropertyChanged();
		}

		private void CancelMatchMaking()
		{
		}

		private void ApplyCombatZoneGameMode(CombatZoneGameMode gameMode)
		{
			// Writes the static property, so the choice is visible to
			// `GetSelectedCombatZoneGameMode` callers outside this instance.
			SelectedCombatZoneGameMode = gameMode;
		}

		[Callable]
		private void DemonSlayerCaribbeanNightPlay()
		{
			Play(Quadania.GameMode.DemonSlayer, "Caribbean");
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
			// Adds nothing beyond the base behaviour.
			base.MakeBindReadyAndRebindAll();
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
			return default(PromoVideoKind);
		}

		[Callable]
		private void QuitOnDesktop()
		{
			// The popup reports the user's choice through the callback, and the application exits
			// only when that choice is true.
			LobbyManager.Popups().QuitOnDesktopPopup.Show(quit =>
			{
				// Unity ignores `Application.Quit` inside the Editor, so this only closes built
				// players.
				if (quit)
					Application.Quit();
			});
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
			Play(Quadania.GameMode.ArmsRace);
		}

		/// <summary>
		/// `ClickPromoBundle` uses these member names as text via `ToString`, so renaming a member
		/// changes which shop bundle it finds.
		/// </summary>
		private enum PromoVideoKind
		{
			None = 0,

			Skull = 1,

			RedCat = 2,

			Racer = 3
		}

		/// <summary>
		/// Lobby play states: idle, in a custom room, or searching for a match.
		/// </summary>
		private enum LobbyPlayState
		{
			Default = 0,

			CustomRoom = 1,

			MatchMaking = 2
		}
	}
}
