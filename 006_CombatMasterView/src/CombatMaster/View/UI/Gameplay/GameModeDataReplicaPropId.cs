namespace CombatMaster.View.UI.Gameplay
{
    /// <summary>
    /// A replicated property of a game mode's state, which a view may care about
    /// </summary>
    public enum GameModeDataReplicaPropId
    {
        None
    }
}
