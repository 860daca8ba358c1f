/*
 * Finds which shop bundle contains a given item, through one shared instance.
 */
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;

namespace CombatMaster.View
{
    public class ShopEntitiesSystem
    {
        public static ShopEntitiesSystem Instance { get; } = new ShopEntitiesSystem();

        /// <summary>
        /// Scans every ShopBundleLootInfo and returns the first whose loot includes the item, or
        /// null if none does.
        /// </summary>
        public ShopBundleLootInfo GetShopBundle(EntityType item) =>
            GameBins.Entities.Loot.Infos.OfType<ShopBundleLootInfo>().FirstOrDefault(bundle => bundle.LootItems?.Any(loot => loot.EntityType == item) == true);
    }
}
