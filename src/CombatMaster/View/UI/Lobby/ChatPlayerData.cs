/*
 * Declares a class with no members.
 */
namespace CombatMaster.View.UI.Lobby
{
    public class ChatPlayerData
    {
    }
}
