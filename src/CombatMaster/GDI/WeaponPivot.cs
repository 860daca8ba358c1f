/*
 * Five weapon pivot kinds; Default is the zero value.
 */
namespace CombatMaster.GDI
{
    public enum WeaponPivot
    {
        Default,
        Pistol,
        Rifle,
        Heavy,
        Melee
    }
}
