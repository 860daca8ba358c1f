/*
 * Opens the arsenal as a SimpleOpenUIWindow and adds no behavior of its own.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class ArsenalWindow : SimpleOpenUIWindow<ArsenalWindow>
    {
    }
}
