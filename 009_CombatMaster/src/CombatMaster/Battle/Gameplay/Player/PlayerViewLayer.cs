namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// How a player's body is seen: first person (the hands), third person (the whole body)
    /// </summary>
    public enum PlayerViewLayer
    {
        None,
        FirstPerson,
        ThirdPerson
    }
}
