/*
 * Looks up the ShopBundleLootInfo registered for an entity type directly, through the shared
 * Library instance.
 */
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;

namespace CombatMaster.View
{
    public class ShopProduct
    {
        public static ShopProduct Library { get; } = new ShopProduct();

        public ShopBundleLootInfo GetLootInfoByEntityType(EntityType type) => GameBins.Entities.Get<ShopBundleLootInfo>(type);
    }
}
