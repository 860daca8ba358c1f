/*
 * Fetches a PlayFab leaderboard each time the tab is enabled and rebuilds one row per entry from a
 * prefab.
 */
using System.Collections.Generic;
using CombatMaster.View.UI.ViewModels;
using PlayFab;
using PlayFab.ClientModels;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class LeaderboardTab : APropertyBindableBehaviour
    {
        /// <summary>
        /// Passed as MaxResultsCount, capping a request at 100 entries.
        /// </summary>
        public const int MaxPlayers = 100;

        [SerializeField] private LeagueType _league;
        [SerializeField] private LeaderboardPlayerViewModel _playerPrefab;
        [SerializeField] private Transform _content;

        private readonly List<LeaderboardPlayerViewModel> _players = new();

        /// <summary>
        /// The None league uses the "WorldWide" statistic; other leagues use their enum name, such
        /// as "Premier".
        /// </summary>
        public static string StatisticOf(LeagueType league) => league == LeagueType.None ? "WorldWide" : league.ToString();

        private void OnEnable() => Refresh();

        /// <summary>
        /// On error an empty list is shown, which clears the existing rows.
        /// </summary>
        public void Refresh() => PlayFabClientAPI.GetLeaderboard(new GetLeaderboardRequest { StatisticName = StatisticOf(_league), MaxResultsCount = MaxPlayers },
            result => Show(result.Leaderboard), _ => Show(new List<PlayerLeaderboardEntry>()));

        private void Show(List<PlayerLeaderboardEntry> entries)
        {
            // Old rows are destroyed and forgotten before new ones are made, so every response
            // fully replaces the list.
            foreach (var player in _players)
                Destroy(player.gameObject);
            _players.Clear();
            foreach (var entry in entries)
            {
                var player = Instantiate(_playerPrefab, _content);
                // Each row is activated, set up with this tab and its entry, then rebound so its
                // bindings read the new data.
                player.gameObject.SetActive(true);
                player.Setup(this, entry);
                player.MakeBindReadyAndRebindAll();
                _players.Add(player);
            }
        }
    }
}
