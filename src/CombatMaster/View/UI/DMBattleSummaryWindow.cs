/*
 * Declares a window type that adds no members to SimpleOpenUIWindow.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI
{
    public class DMBattleSummaryWindow : SimpleOpenUIWindow<DMBattleSummaryWindow>
    {
    }
}
