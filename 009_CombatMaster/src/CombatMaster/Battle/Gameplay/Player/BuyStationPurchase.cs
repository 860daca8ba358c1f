using CombatMaster.GDI;

namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// A player bought an item at a buy station
    /// </summary>
    public readonly struct BuyStationPurchase
    {
        public readonly EntityType Item;
        public readonly int Price;

        public BuyStationPurchase(EntityType item, int price) => (Item, Price) = (item, price);
    }
}
