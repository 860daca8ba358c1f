/*
 * Two event scopes; Global is 0 and the default value.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum EVENTTYPE
    {
        Global,
        Local
    }
}
