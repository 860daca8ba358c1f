/*
 * Sets up the map view with the match info and game mode system when a BRGameModeSystem exists,
 * otherwise leaves it unchanged.
 */
using CombatMaster.Battle.GameSession;
using Telnovik.UI;

namespace CombatMaster.View.UI
{
    public class BRMapWindow : SimpleOpenUIWindow<BRMapWindow>
    {
        protected override void Show(bool fromHistory)
        {
            var system = FindObjectOfType<BRGameModeSystem>();
            if (system != null)
                GetComponentInChildren<BRMapViewModelBase>(true).Setup(system.MatchInfoExt, system);
        }
    }
}
