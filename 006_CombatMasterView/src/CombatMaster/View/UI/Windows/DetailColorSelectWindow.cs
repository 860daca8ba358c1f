using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class DetailColorSelectWindow : SimpleOpenUIWindow<DetailColorSelectWindow>
    {
    }
}
