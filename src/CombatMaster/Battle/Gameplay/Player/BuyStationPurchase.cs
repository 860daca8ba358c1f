/*
 * Immutable record of one buy-station purchase: the entity type bought and its price.
 */
using CombatMaster.GDI;

namespace CombatMaster.Battle.Gameplay.Player
{
    public readonly struct BuyStationPurchase
    {
        public readonly EntityType Item;
        public readonly int Price;

        public BuyStationPurchase(EntityType item, int price)
        {
            Item = item;
            Price = price;
        }
    }
}
