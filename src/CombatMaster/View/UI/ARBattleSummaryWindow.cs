/*
 * Lists battle players in a summary window ranked by kills, one score line per place, hiding lines
 * with no player.
 */
using System.Linq;
using CombatMaster.Battle.GameSession;
using CombatMaster.View.UI.ViewModels;
using Photon.Bolt;
using Telnovik.UI;

namespace CombatMaster.View.UI
{
    public class ARBattleSummaryWindow : SimpleOpenUIWindow<ARBattleSummaryWindow>
    {
        protected override void Show(bool fromHistory)
        {
            // Players without a Root are dropped; with no game mode system the list is null.
            var players = FindObjectOfType<BaseGameModeSystem>()?.Players.Where(player => player.Root != null).OrderByDescending(player => player.Kills).ToList();
            var lines = GetComponentsInChildren<ArPlayerScoreLineViewModel>(true);
            for (var place = 0; place < lines.Length; place++)
            {
                lines[place].gameObject.SetActive(place < players?.Count);
                if (place < players?.Count)
                    lines[place].Setup(NetPlayerData.Of(players[place]), place);
            }
        }
    }
}
