/*
 * Two load targets; LoadBundles is 0 and the default.
 */
namespace CombatMaster.View.UI.UIInfo
{
    public enum LoadType
    {
        LoadBundles,
        LoadLobby
    }
}
