/*
 * Declares a class with no members.
 */
namespace CombatMaster.View.UI.Gameplay
{
    public class GameModeEventData
    {
    }
}
