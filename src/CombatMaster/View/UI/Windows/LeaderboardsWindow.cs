/*
 * Unity window holding serialized leaderboard and league-progress tabs, with a selected-tab index
 * marked Bindable and Callable for the Telnovik binding layer. Show and Hide only defer to the
 * base window.
 */
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine;

namespace CombatMaster.View.UI.Windows
{
    public class LeaderboardsWindow : SimpleOpenUIWindow<LeaderboardsWindow>
    {
        [SerializeField] private LeaderboardTab _worldWideLeaderboard;
        [SerializeField] private LeaderboardTab _premierLeaderboard;
        [SerializeField] private LeaderboardTab _mastersLeaderboard;
        [SerializeField] private LeaderboardTab _hardcoreLeaderboard;
        [SerializeField] private LeagueProgressTab _leagueProgressTab;

        /// <summary>
        /// Index of the selected tab, starting at 0; any int is accepted without range checks.
        /// </summary>
        private int _currentTab;

        [Bindable]
        private int CurrentTab
        {
            get => _currentTab;
            set => _currentTab = value;
        }

        /// <summary>
        /// True only for the index equal to CurrentTab: after SelectTab(2), IsTabActive(2) is true
        /// and IsTabActive(0) is false.
        /// </summary>
        [Bindable]
        private bool IsTabActive(int tab) => CurrentTab == tab;

        [Callable]
        private void SelectTab(int tab) => CurrentTab = tab;

        protected override void Show(bool fromHistory)
        {
            base.Show(fromHistory);
        }

        protected override void Hide(bool toHistory)
        {
            base.Hide(toHistory);
        }
    }
}
