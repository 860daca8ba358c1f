/*
 * A Unity asset describing a shop-sold loot entry: its store key, product type and price, plus
 * display flags, with free and real-money checks derived from the price.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    [CreateAssetMenu(fileName = "ShopLootInfo", menuName = "CombatMaster/GDI/ShopLootInfo")]
    public class ShopLootInfo : LootInfo
    {
        [Header("InApp")] 
        public StoreKey StoreKey;
        public ProductType ProductType;
        public Price BuyPrice;

        [Header("View")] 
        public bool IsComingSoon;
        public bool IsNew;
        public int Discount;
        
        /// <summary>
        /// Any zero or negative price counts as free.
        /// </summary>
        public bool IsFree => BuyPrice.Value <= 0f;
        public bool IsInApp => BuyPrice.CoinType == PaymentCurrency.RealMoney;
    }
}
