/*
 * Empty class with no fields or methods.
 */
namespace CombatMaster.View.UI.Windows
{
    public class LobbyEventData
    {
    }
}
