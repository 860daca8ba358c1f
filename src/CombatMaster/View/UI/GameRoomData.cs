/*
 * Declares a class with no members.
 */
namespace CombatMaster.View.UI
{
    public class GameRoomData
    {
    }
}
