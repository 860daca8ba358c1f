/*
 * Immutable record of a loot pickup: the entity type and an unsigned count.
 */
using CombatMaster.GDI;

namespace CombatMaster.Battle.Gameplay.Player
{
    public readonly struct LootItemPickup
    {
        public readonly EntityType Item;
        public readonly uint Count;

        public LootItemPickup(EntityType item, uint count)
        {
            Item = item;
            Count = count;
        }
    }
}
