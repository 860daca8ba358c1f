using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;

namespace CombatMaster.View
{
    /// <summary>The shop's entities in the game data.</summary>
    public class ShopEntitiesSystem
    {
        public static ShopEntitiesSystem Instance { get; } = new ShopEntitiesSystem();

        /// <summary>The shop bundle that sells the item, or null.</summary>
        public ShopBundleLootInfo GetShopBundle(EntityType item) =>
            GameBins.Entities.Loot.Infos.OfType<ShopBundleLootInfo>().FirstOrDefault(bundle => bundle.LootItems?.Any(loot => loot.EntityType == item) == true);
    }
}
