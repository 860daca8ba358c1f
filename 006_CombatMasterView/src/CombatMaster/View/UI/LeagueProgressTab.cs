using CombatMaster.View.UI.Windows;
using UnityEngine;

namespace CombatMaster.View.UI
{
    /// <summary>The leaderboards window's league tab: shown, it shows the player's progress in the league they play (selected on the desktop).</summary>
    public class LeagueProgressTab : MonoBehaviour
    {
        [SerializeField] private LeagueProgressViewModel _leagueProgress;

        private void OnEnable() => _leagueProgress.Setup(LobbyDesktopWindow.SelectedMatchLeague);
    }
}
