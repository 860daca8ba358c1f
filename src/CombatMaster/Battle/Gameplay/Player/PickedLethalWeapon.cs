/*
 * Immutable record naming the weapon entity type that was picked.
 */
using CombatMaster.GDI;

namespace CombatMaster.Battle.Gameplay.Player
{
    public readonly struct PickedLethalWeapon
    {
        public readonly EntityType Weapon;

        public PickedLethalWeapon(EntityType weapon) => Weapon = weapon;
    }
}
