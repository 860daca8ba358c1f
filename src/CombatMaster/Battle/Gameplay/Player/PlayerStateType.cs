/*
 * Player states, with Invalid first so that a default value reads as Invalid.
 */
namespace CombatMaster.Battle.Gameplay.Player
{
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
