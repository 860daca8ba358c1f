/*
 * Subclass of the player weapon component that adds nothing to it.
 */
namespace CombatMaster.Battle.Gameplay.Actors
{
    public class ActorGrenade : ActorPlayerWeapon
    {
    }
}
