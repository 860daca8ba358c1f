using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class AfterActionReportWindow : SimpleOpenUIWindow<AfterActionReportWindow>
    {
    }
}
