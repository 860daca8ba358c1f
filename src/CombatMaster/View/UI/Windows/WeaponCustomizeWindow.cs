/*
 * Weapon customize window with no behavior beyond SimpleOpenUIWindow.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class WeaponCustomizeWindow : SimpleOpenUIWindow<WeaponCustomizeWindow>
    {
    }
}
