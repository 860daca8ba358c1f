using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class CamoSelectWindow : SimpleOpenUIWindow<CamoSelectWindow>
    {
    }
}
