/*
 * Lets a type expose its WeaponView through one read-only property.
 */
namespace CombatMaster.Battle
{
    public interface IWeaponViewOwner
    {
        WeaponView WeaponView
        {
            get;
        }
    }
}
