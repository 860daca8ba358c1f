namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// An event of the game mode handed to its view (none is raised in this build)
    /// </summary>
    public class GameModeEventData
    {
    }
}
