/*
 * Builds store products for shop entities and completes purchases, charging through the store for
 * real-money prices and from the profile's hard currency otherwise, then granting the bundle's
 * loot on success. Results reach callers as a (bought, product) pair.
 */
using System;
using System.Globalization;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using UnityEngine.Purchasing;

namespace CombatMaster.View
{
    public static class InAAPManage
    {
        /// <summary>
        /// The product id falls back to the entity type's name when the store key has none; the
        /// price text is "$4.50" for a real-money value of 4.5 and "150 hard" for a hard value of
        /// 150, both formatted in invariant culture.
        /// </summary>
        public static Product GetProduct(StoreKey key, EntityType type, ProductType productType, Price price) =>
            StoreController.GetProduct(key.ProductId ?? type.ToString(), productType, price.CoinType == PaymentCurrency.RealMoney
                ? "$" + price.Value.ToString("0.00", CultureInfo.InvariantCulture) : price.Value.ToString("0", CultureInfo.InvariantCulture) + " hard");

        public static Product GetProductByEntityType(EntityType type)
        {
            var info = GameBins.Entities.Get<ShopLootInfo>(type);
            // Yields null when the entity has no ShopLootInfo.
            return info != null ? GetProduct(info.StoreKey, type, info.ProductType, info.BuyPrice) : null;
        }

        public static void Buy(Product product, Action<(bool, Product)> onResult) =>
            StoreController.InitiatePurchase(product, bought => onResult((bought, product)));

        public static void BuyProductByEntityType(EntityType type, Action<(bool, Product)> onResult)
        {
            var info = GameBins.Entities.Get<ShopLootInfo>(type);
            if (info.BuyPrice.CoinType == PaymentCurrency.RealMoney)
            {
                Buy(GetProductByEntityType(type), result =>
                {
                    // Loot is granted only after the store reports success, and before the
                    // caller's callback runs.
                    if (result.Item1)
                        Grant(info);
                    onResult(result);
                });
                return;
            }
            // A non-consumable bundle already bought short-circuits to false before SpendHard, so
            // no currency is taken; otherwise the purchase succeeds only if SpendHard does.
            var bought = (info.ProductType == ProductType.Consumable || !Player.Profile.Loot._boughtShopBundles.Contains(type)) && Player.Profile.Resources.SpendHard((uint)info.BuyPrice.Value);
            if (bought)
                Grant(info);
            onResult((bought, GetProductByEntityType(type)));
        }

        private static void Grant(ShopLootInfo info)
        {
            // Recording the bundle as bought is what later blocks rebuying a non-consumable with
            // hard currency.
            info.LootItems.ForEach(Player.Grant);
            Player.Profile.Loot._boughtShopBundles.Add(info.Type);
        }
    }
}
