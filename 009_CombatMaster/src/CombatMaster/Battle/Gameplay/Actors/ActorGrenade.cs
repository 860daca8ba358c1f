namespace CombatMaster.Battle.Gameplay.Actors
{
    /// <summary>
    /// A grenade in a player's hand
    /// </summary>
    public class ActorGrenade : ActorPlayerWeapon
    {
    }
}
