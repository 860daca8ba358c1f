/*
 * WeaponBase subclass that adds or overrides nothing.
 */
namespace CombatMaster.View.Battle
{
    public class MeleeWeapon : WeaponBase
    {
    }
}
