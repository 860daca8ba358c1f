/*
 * Builds the loot item a shop entry grants, starting from the first level entry of the entity's
 * ShopLootInfo. Crate types go through Randomize, which makes a weighted pick among the table's
 * unlocked entries, sets the picked type and stores a random amount in RandomData. AsShopLoot then
 * acts on the resulting type: plain loot passes through, a crate is rolled once more, and vehicle
 * loot gets a randomly chosen vehicle key.
 */
using System.Collections.Generic;
using CombatMaster.GDI;
using CombatMaster.GDI.Data;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using CombatMaster.Presentation.DataConfiguration;

public static class LootItemTypeExtension
{
    public static LootItem AsShopLoot(this EntityType lootItemType)
    {
        var entity = GameBins.Entities.Get<ShopLootInfo>(lootItemType);

        var baseLoot = entity.PerLevelInfo[0].Loot;
        // Only Loot and LootCrate reach the second switch; any other entity type returns its
        // configured first-level loot unchanged.
        switch (lootItemType)
        {
            case EntityType.Loot:
                break;
            case EntityType.LootCrate:
                baseLoot = Randomize(entity.Table, entity.PerLevelInfo[0].Loot);
                break;
            default:
                return baseLoot;
        }
        
        switch (baseLoot.Type)
        {
            case EntityType.Loot:
            case EntityType.HealthLoot:
            case EntityType.ArmorLoot:
            case EntityType.BulletsLoot:
            case EntityType.FuelLoot:
            case EntityType.XpLoot:
            case EntityType.GrenadeLoot:
            case EntityType.AbilityLoot:
            case EntityType.MagazineLoot:
                return baseLoot;
            
            // A crate that rolled another crate is rolled once more from the same table, and that
            // second result is returned whatever its type.
            case EntityType.LootCrate:
                return Randomize(entity.Table, entity.PerLevelInfo[0].Loot);
            // Vehicle loot picks a vehicle from this type's LootVehicleInfo, stores its key in
            // Data and sets the count to one; types not listed in this switch fall through to the
            // final return unchanged.
            case EntityType.VehicleLoot:
                var vehicle = GameBins.Entities.Get<LootVehicleInfo>(baseLoot.Type).Randomize();
                baseLoot.Data.Set(SessionParameters.Loot.TargetVehicleKey, vehicle.Type.Key);
                baseLoot.Count = 1;
                break;
        }

        return baseLoot;
    }
    
    /// <summary>
    /// Weighted pick where the table values are relative weights and only entries the player has
    /// unlocked take part.
    /// </summary>
    private static LootItem Randomize(Dictionary<EntityType, int> table, LootItem baseLoot)
    {
        var sum = 0;
        var unlockedCount = 0;
        var info = new List<EntityType>();
        
        foreach (var i in table)
        {
            // Locked entries add nothing to sum, so the unlocked weights share the whole roll.
            if (!Usf.StateService.Player.ProgressInfo.IsUnlocked(i.Key))
                continue;
            
            sum += i.Value;
            info.Add(i.Key);
            unlockedCount++;
        }
        
        // Integer Range excludes its max, so roll runs from 0 to sum-1; with nothing unlocked,
        // unlockedCount is 0, the loop is skipped and baseLoot comes back untouched.
        var roll = UnityEngine.Random.Range(0, sum);
        for (var i = 0; i < unlockedCount; i++)
        {
            // Walks the cumulative weights: with Bullets 30 and Fuel 70, sum is 100; a roll of 45
            // fails Bullets (45 ≥ 30), drops to 15, and picks Fuel.
            if (roll < table[info[i]])
            {
                switch (info[i])
                {
                    case EntityType.BulletsLoot:
                        baseLoot.Type = info[i];
                        // The integer ranges here exclude the upper bound (280 to 999), while the
                        // float ranges below include both ends.
                        baseLoot.RandomData.Set(SessionParameters.Loot.BulletsAmount, UnityEngine.Random.Range(280, 1000));
                        break;
                    case EntityType.FuelLoot:
                        baseLoot.Type = info[i];
                        baseLoot.RandomData.Set(SessionParameters.Loot.FuelAmount, UnityEngine.Random.Range(36f, 250f));
                        break;
                    case EntityType.GrenadeLoot:
                        baseLoot.Type = info[i];
                        baseLoot.RandomData.Set(SessionParameters.Loot.GrenadeAmount, UnityEngine.Random.Range(3, 31));
                        break;
                    case EntityType.XpLoot:
                        baseLoot.Type = info[i];
                        baseLoot.RandomData.Set(SessionParameters.Loot.XpAmount, UnityEngine.Random.Range(800, 11000));
                        break;
                    case EntityType.AbilityLoot:
                        baseLoot.Type = info[i];
                        baseLoot.RandomData.Set(SessionParameters.Loot.Ability, UnityEngine.Random.Range(0, 14));
                        break;
                    case EntityType.MagazineLoot:
                        baseLoot.Type = info[i];
                        baseLoot.RandomData.Set(SessionParameters.Loot.MagazineAmount, UnityEngine.Random.Range(3, 11));
                        break;
                    case EntityType.HealthLoot:
                        baseLoot.Type = info[i];
                        baseLoot.RandomData.Set(SessionParameters.Loot.HealthAmount, UnityEngine.Random.Range(25f, 100f));
                        break;
                    case EntityType.ArmorLoot:
                        baseLoot.Type = info[i];
                        baseLoot.RandomData.Set(SessionParameters.Loot.ArmorAmount, UnityEngine.Random.Range(25f, 100f));
                        break;
                    case EntityType.VehicleLoot:
                        baseLoot.Type = info[i];
                        baseLoot.RandomData.Set(SessionParameters.Loot.TargetVehicleKey, "");
                        break;
                    case EntityType.AdFakeLoot:
                        baseLoot.Type = info[i];
                        break;
                    default: baseLoot.Type = info[i];
                        break;
                }
                
                // Leaves the loop at the first match so only one type is applied.
                break;
            }

            roll -= table[info[i]];
        }

        return baseLoot;
    }
}
