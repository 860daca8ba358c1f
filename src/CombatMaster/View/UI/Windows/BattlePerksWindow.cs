/*
 * Opens the battle perks screen through SimpleOpenUIWindow and adds no members.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class BattlePerksWindow : SimpleOpenUIWindow<BattlePerksWindow>
    {
    }
}
