/*
 * On show, opens the summary tab and fills the score lines with the game mode's players, ranked by
 * kills from most to fewest.
 */
using System.Linq;
using CombatMaster.Battle.GameSession;
using CombatMaster.View.UI.ViewModels;
using Photon.Bolt;
using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class AfterActionReportWindow : SimpleOpenUIWindow<AfterActionReportWindow>
    {
        protected override void Show(bool fromHistory)
        {
            GetComponentInChildren<AAReportSummaryTab>(true).Show();
            var system = FindObjectOfType<BaseGameModeSystem>();
            // Players without a Root are dropped, and a missing game mode system gives an empty
            // list.
            var players = system == null ? new PlayerBaseInfo[0] : system.Players.Where(player => player.Root != null).OrderByDescending(player => player.Kills).ToArray();
            var lines = GetComponentsInChildren<PlayerScoreLineViewModel>(true);
            for (var i = 0; i < lines.Length; i++)
            {
                lines[i].gameObject.SetActive(i < players.Length);
                if (i < players.Length)
                    lines[i].Setup(NetPlayerData.Of(players[i]));
            }
        }
    }
}
