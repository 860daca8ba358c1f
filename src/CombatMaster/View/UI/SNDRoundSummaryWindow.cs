/*
 * Declares a window that inherits all its opening behaviour from SimpleOpenUIWindow.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI
{
    public class SNDRoundSummaryWindow : SimpleOpenUIWindow<SNDRoundSummaryWindow>
    {
    }
}
