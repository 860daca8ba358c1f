/*
 * Player weapon subclass that inherits everything and adds nothing.
 */
namespace CombatMaster.Battle.Gameplay.Actors
{
    public class ActorMeleeWeapon : ActorPlayerWeapon
    {
    }
}
