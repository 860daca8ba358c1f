using Telnovik.UI;

namespace CombatMaster.View.UI
{
    public class BRMapWindow : SimpleOpenUIWindow<BRMapWindow>
    {
    }
}
