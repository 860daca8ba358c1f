/*
 * Groups a bundle and its reward pairs, both fixed at construction, with a store product and shop
 * info that callers may set later.
 */
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using UnityEngine.Purchasing;

namespace CombatMaster.View.UI
{
    public class PurchaseResult
    {
        public PurchaseResult(EntityType bundle, (Quadania.RewardItemType, LootItem)[] rewards)
        {
            Bundle = bundle;
            Rewards = rewards;
        }

        public EntityType Bundle { get; }

        public (Quadania.RewardItemType, LootItem)[] Rewards { get; }

        public Product BundleProduct { get; set; }

        public ShopBundleLootInfo BundleInfo { get; set; }
    }
}
