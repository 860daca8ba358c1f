/*
 * String keys for loot session values, grouped under Loot: a target vehicle, an ability, and
 * amounts of bullets, fuel, grenades, XP, magazines, health and armor.
 */
namespace CombatMaster.Presentation.DataConfiguration
{
    public static class SessionParameters
    {
        public static class Loot
        {
            public const string TargetVehicleKey = "target_vehicle";
            public const string BulletsAmount = "bullets";
            public const string FuelAmount = "fuel";
            public const string GrenadeAmount = "grenades";
            public const string XpAmount = "xp";
            public const string Ability = "ability";
            public const string MagazineAmount = "magazines";
            public const string HealthAmount = "health";
            public const string ArmorAmount = "armor";
        }
    }
}
