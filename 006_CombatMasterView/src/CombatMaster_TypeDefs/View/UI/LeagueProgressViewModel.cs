using Cysharp.Threading.Tasks;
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
    private PlayFab.ClientModels.GetLeaderboardAroundPlayerResult _currentResult;
    private int _totalPlayers;

    private CombatMaster.GDI.Loot.LootItem FindLootItem(int place) => default;

    private UniTask RefreshAsync() => default;

    /// <summary>
    /// Прогресс в процентах
    /// </summary>
    [Bindable] private string PercentStr => null;

    private void Update()
    {
    }

    private bool IsInRange(int value) => default;

    [Bindable] private int RewardNumber => default;

    /// <summary>
    /// Текущая позиция
    /// </summary>
    [Bindable] private int MyPosition => default;

    /// <summary>
    /// Прогресс в текущей лиге
    /// </summary>
    [Bindable] private float Percent => default;

    [Bindable]
    private LeagueType MatchLeague => default;

    private PlayFab.ClientModels.PlayerLeaderboardEntry MyEntry => null;

    [Bindable]
    private CombatMaster.GDI.Loot.LootItem GetRewardLootItem(int place) => default;

    private object[] CreatePlaceFormat() => null;

    private bool HasDeltaPositive() => default;

    /// <summary>
    /// В сети?
    /// </summary>
    [Bindable] private bool IsOnline => default;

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
    [Bindable] private int TotalPlayers => default;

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
    [Bindable] private bool IsActiveLeaderBoard => default;

    private UniTask LoadLeaderboardAsync() => default;

    /// <summary>
    /// Формат вывода призовых мест
    /// </summary>
    [Bindable]
    private object[] PlaceFormat => null;

    private UniTask LoadRewardsAsync() => default;

    [Bindable]
    private State ViewState => default;

    public void SetLeague(LeagueType league)
    {
    }

    [Bindable]
    private bool IsDeltaPositive => default;

    private UniTask LoadTotalAsync() => default;

    /// <summary>
    /// Версия лидерборда
    /// </summary>
    [Bindable] private int LeaderboardVersion => default;

    private float CalculatePercent() => default;

    /// <summary>
    /// Загружаем данные?
    /// </summary>
    [Bindable]
    private bool IsLoading
    {
      get => default;
      set { }
    }

    private State GetViewState() => default;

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
