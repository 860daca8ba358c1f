namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// What the player's body is doing
    /// </summary>
    public enum PlayerStateType
    {
        Invalid,
        Normal,
        Dashing,
        GrappleSliding,
        GrappleSwinging,
        Downed,
        Dead
    }
}
