namespace CombatMaster.View.Battle
{
    /// <summary>
    /// A weapon that hits at arm's length (knives, swords)
    /// </summary>
    public class MeleeWeapon : WeaponBase
    {
    }
}
