/*
 * Lists two themes; Dark is value zero and so the default.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum Theme
    {
        Dark,
        Light
    }
}
