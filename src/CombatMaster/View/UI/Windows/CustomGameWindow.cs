/*
 * Custom game window with no behavior beyond SimpleOpenUIWindow.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class CustomGameWindow : SimpleOpenUIWindow<CustomGameWindow>
    {
    }
}
