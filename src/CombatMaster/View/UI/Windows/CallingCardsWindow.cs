/*
 * Calling cards window that relies entirely on SimpleOpenUIWindow.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class CallingCardsWindow : SimpleOpenUIWindow<CallingCardsWindow>
    {
    }
}
