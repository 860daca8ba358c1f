using CombatMaster.GDI;

namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// A player picked up loot: what and how much
    /// </summary>
    public readonly struct LootItemPickup
    {
        public readonly EntityType Item;
        public readonly uint Count;

        public LootItemPickup(EntityType item, uint count) => (Item, Count) = (item, count);
    }
}
