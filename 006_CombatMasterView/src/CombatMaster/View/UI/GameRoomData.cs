namespace CombatMaster.View.UI
{
    /// <summary>A custom game room a player may join.</summary>
    public class GameRoomData
    {
    }
}
