namespace CombatMaster.Battle.Gameplay.Actors
{
    /// <summary>
    /// A melee weapon in a player's hands
    /// </summary>
    public class ActorMeleeWeapon : ActorPlayerWeapon
    {
    }
}
