/*
 * Wristband select window with no behavior beyond SimpleOpenUIWindow.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class WristbandSelectWindow : SimpleOpenUIWindow<WristbandSelectWindow>
    {
    }
}
