using CombatMaster.GDI;

namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// A player picked up the lethal weapon (knife, grenade) they threw
    /// </summary>
    public readonly struct PickedLethalWeapon
    {
        public readonly EntityType Weapon;

        public PickedLethalWeapon(EntityType weapon) => Weapon = weapon;
    }
}
