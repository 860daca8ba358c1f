using Telnovik.UI;

namespace CombatMaster.View.UI
{
    public class ARBattleSummaryWindow : SimpleOpenUIWindow<ARBattleSummaryWindow>
    {
    }
}
