using UnityEngine.Events;

namespace CombatMaster.View.UI.UIInfo
{
    /// <summary>Raised with the theme's UI info when the current theme changes.</summary>
    public class ThemeEvent : UnityEvent<ThemeUIInfo>
    {
    }
}
