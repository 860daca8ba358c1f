/*
 * Each time it is enabled, passes the lobby's selected match league to the progress view.
 */
using CombatMaster.View.UI.Windows;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class LeagueProgressTab : MonoBehaviour
    {
        [SerializeField] private LeagueProgressViewModel _leagueProgress;

        private void OnEnable() => _leagueProgress.Setup(LobbyDesktopWindow.SelectedMatchLeague);
    }
}
