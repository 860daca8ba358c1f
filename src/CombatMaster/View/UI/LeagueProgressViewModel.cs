/*
 * Shows a player's standing in one league leaderboard through bindable properties. Setup or
 * SetLeague stores the league and starts a refresh that, while the PlayFab client is logged in,
 * fetches the player's own row and then the league's row count, with IsLoading set for the
 * duration. The bindable members then derive position, percent and view state from those two
 * cached results.
 */
using CombatMaster.View.Local;
using Cysharp.Threading.Tasks;
using PlayFab;
using PlayFab.ClientModels;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI
{
  public class LeagueProgressViewModel : APropertyBindableBehaviour
  {
    [SerializeField]
    private bool _showDelta;
    private bool _isDeltaPositive;
    private string _percentText;
    private LeagueType _league;
    private int _myPosition;
    private PlayFab.ClientModels.GetLeaderboardAroundPlayerResult _yesterdayResult;
    private float _percent;
    /// <summary>
    /// Holds the last around-player response. It is set to null after a failed request, which makes
    /// MyEntry null and moves the view to NoActive.
    /// </summary>
    private PlayFab.ClientModels.GetLeaderboardAroundPlayerResult _currentResult;
    /// <summary>
    /// Row count of the last GetLeaderboard response, or 0 after a failure. Zero makes
    /// CalculatePercent return 0 instead of dividing.
    /// </summary>
    private int _totalPlayers;

    private CombatMaster.GDI.Loot.LootItem FindLootItem(int place) => default;

    private async UniTask RefreshAsync()
    {
      // When offline, no request is made and only the final OnPropertyChanged runs, so the view
      // can move to Offline.
      if (IsOnline)
      {
        IsLoading = true;
        OnPropertyChanged();
        // The two requests run one after another, and IsLoading stays true until both have
        // finished.
        await LoadLeaderboardAsync();
        await LoadTotalAsync();
        IsLoading = false;
      }
      OnPropertyChanged();
    }

    /// <summary>
    /// Прогресс в процентах
    /// </summary>
    [Bindable] private string PercentStr => $"{Mathf.CeilToInt(Percent * 100)}%";

    private void Update()
    {
    }

    private bool IsInRange(int value) => default;

    [Bindable] private int RewardNumber => default;

    /// <summary>
    /// Текущая позиция
    /// </summary>
    [Bindable] private int MyPosition => MyEntry?.Position + 1 ?? 0;

    /// <summary>
    /// Прогресс в текущей лиге
    /// </summary>
    [Bindable] private float Percent => CalculatePercent();

    [Bindable]
    private LeagueType MatchLeague => _league;

    /// <summary>
    /// Null when there is no result, no list, or no row that passes the IsLocal check.
    /// </summary>
    private PlayFab.ClientModels.PlayerLeaderboardEntry MyEntry => _currentResult?.Leaderboard?.Find(entry => entry.IsLocal());

    [Bindable]
    private CombatMaster.GDI.Loot.LootItem GetRewardLootItem(int place) => default;

    private object[] CreatePlaceFormat() => null;

    private bool HasDeltaPositive() => default;

    /// <summary>
    /// В сети?
    /// </summary>
    [Bindable] private bool IsOnline => PlayFabClientAPI.IsClientLoggedIn();

    private bool HasActiveLeaderBoard() => default;

    private void OnOnlineChanged()
    {
    }

    private bool IsBusy() => default;

    /// <summary>
    /// Отображаем изменения?
    /// </summary>
    [Bindable] private bool ShowDelta => default;

    private UniTask LoadAsync() => default;

    [Bindable]
    private CombatMaster.GDI.Loot.LootItem MyRewardLootItem => default;

    /// <summary>
    /// Количество игроков
    /// </summary>
    [Bindable] private int TotalPlayers => _totalPlayers;

    private UniTask UpdateLeaderboardAsync() => default;

    private int GetTotalPlayers() => default;

    [Bindable]
    private bool IsRewardNumber(int value) => default;

    /// <summary>
    /// Получение награды
    /// </summary>
    [Callable]
    private void GetReward()
    {
    }

    private int RewardPlace => default;

    private UniTask ShowRewardAsync() => default;

    /// <summary>
    /// Настройка вью
    /// </summary>
    public void Setup(LeagueType league)
    {
      SetLeague(league);
    }

    private void OnRewardClicked()
    {
    }

    private UniTask RefreshLeagueAsync() => default;

    private void ResetDelta()
    {
    }

    private void UpdateState()
    {
    }

    [Bindable] private int DeltaPosition => default;

    private UniTask AnimateDeltaAsync() => default;

    /// <summary>
    /// Находится ли игрок на данной позиции
    /// </summary>
    private bool IsOnPosition(int value) => default;

    private CombatMaster.GDI.Loot.LootItem GetPlaceLootItem(int place) => default;

    /// <summary>
    /// Состояние лидерборда
    /// </summary>
    [Bindable] private bool IsActiveLeaderBoard => MyEntry != null;

    // The board around the player: their own row, when they are placed in the league.
    private UniTask LoadLeaderboardAsync()
    {
      var done = false;
      // A MaxResultsCount of 1 asks only for the player's own row. The statistic name comes from
      // _league, so the league must be set first.
      PlayFabClientAPI.GetLeaderboardAroundPlayer(new GetLeaderboardAroundPlayerRequest { StatisticName = LeaderboardTab.StatisticOf(_league), MaxResultsCount = 1 },
        result => { _currentResult = result; done = true; }, _ => { _currentResult = null; done = true; });
      // Both the success and failure callbacks set done. WaitUntil polls that flag, which turns
      // the callback API into an awaitable task.
      return UniTask.WaitUntil(() => done);
    }

    /// <summary>
    /// Формат вывода призовых мест
    /// </summary>
    [Bindable]
    private object[] PlaceFormat => null;

    private UniTask LoadRewardsAsync() => default;

    [Bindable]
    private State ViewState => GetViewState();

    public void SetLeague(LeagueType league)
    {
      // The league is stored before the refresh starts because both loaders build their statistic
      // name from it.
      _league = league;
      RefreshAsync().Forget();
    }

    [Bindable]
    private bool IsDeltaPositive => default;

    private UniTask LoadTotalAsync()
    {
      var done = false;
      // The total is the number of rows returned, so a league larger than
      // LeaderboardTab.MaxPlayers is counted as that cap.
      PlayFabClientAPI.GetLeaderboard(new GetLeaderboardRequest { StatisticName = LeaderboardTab.StatisticOf(_league), MaxResultsCount = LeaderboardTab.MaxPlayers },
        result => { _totalPlayers = result.Leaderboard.Count; done = true; }, _ => { _totalPlayers = 0; done = true; });
      return UniTask.WaitUntil(() => done);
    }

    /// <summary>
    /// Версия лидерборда
    /// </summary>
    [Bindable] private int LeaderboardVersion => default;

    // The share of the league's players placed as high as the player or higher: 0.25 for the top quarter.
    private float CalculatePercent() => _totalPlayers == 0 || MyEntry == null ? 0f : (float)MyPosition / _totalPlayers;

    /// <summary>
    /// Загружаем данные?
    /// </summary>
    [Bindable]
    private bool IsLoading { get; set; }

    /// <summary>
    /// The checks run in priority order: offline first, then loading, then whether the player has a
    /// row.
    /// </summary>
    private State GetViewState() =>
      !IsOnline ? State.Offline : IsLoading ? State.Loading : !IsActiveLeaderBoard ? State.NoActive : State.Active;

    private UniTask ReloadAsync() => default;

    private int GetDeltaPosition() => default;

    private enum State
    {
      Offline = 0,
      Loading = 1,
      NoActive = 2,
      Active = 3,
      RewardActive = 4,
    }
  }
}
