/*
 * Empty interface; implementers take on no members.
 */
namespace CombatMaster.Battle
{
    public interface IWeaponView
    {
    }
}
