/*
 * Declares a window that takes all opening behaviour from SimpleOpenUIWindow.
 */
using Telnovik.UI;

namespace CombatMaster.View.UI.Windows
{
    public class AccountWeaponProgressWindow : SimpleOpenUIWindow<AccountWeaponProgressWindow>
    {
    }
}
