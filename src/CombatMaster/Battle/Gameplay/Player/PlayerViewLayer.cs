/*
 * View layers for a player model: none, first person or third person.
 */
namespace CombatMaster.Battle.Gameplay.Player
{
    public enum PlayerViewLayer
    {
        None,
        FirstPerson,
        ThirdPerson
    }
}
