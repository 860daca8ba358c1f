using System;
using System.Globalization;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using UnityEngine.Purchasing;

namespace CombatMaster.View
{
    /// <summary>
    /// In-app purchases through the store: a product per store key (its product id, else the id of what it sells), and
    /// buying it. The loot of a shop product bought goes to the player's profile.
    /// </summary>
    public static class InAAPManage
    {
        public static Product GetProduct(StoreKey key, EntityType type, ProductType productType, Price price) =>
            StoreController.GetProduct(key.ProductId ?? type.ToString(), productType, price.CoinType == PaymentCurrency.RealMoney
                ? "$" + price.Value.ToString("0.00", CultureInfo.InvariantCulture) : price.Value.ToString("0", CultureInfo.InvariantCulture) + " hard");

        public static Product GetProductByEntityType(EntityType type) =>
            GameBins.Entities.Get<ShopLootInfo>(type) is { } info ? GetProduct(info.StoreKey, type, info.ProductType, info.BuyPrice) : null;

        public static void Buy(Product product, Action<(bool, Product)> onResult) =>
            StoreController.InitiatePurchase(product, bought => onResult((bought, product)));

        /// <summary>Buys the shop loot; once bought, its items and itself are the player's.</summary>
        public static void BuyProductByEntityType(EntityType type, Action<(bool, Product)> onResult) =>
            Buy(GetProductByEntityType(type), result =>
            {
                if (result.Item1)
                {
                    GameBins.Entities.Get<ShopLootInfo>(type).LootItems.ForEach(Player.Grant);
                    Player.Profile.Loot._boughtShopBundles.Add(type);
                }
                onResult(result);
            });
    }
}
