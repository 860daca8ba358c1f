/*
 * Declares a Unity event type whose listeners receive a ThemeUIInfo.
 */
using UnityEngine.Events;

namespace CombatMaster.View.UI.UIInfo
{
    public class ThemeEvent : UnityEvent<ThemeUIInfo>
    {
    }
}
