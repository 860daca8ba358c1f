/*
 * Checks the game data loaded from Resources: looking entities up by id, converting entity ids,
 * the values of weapons, perks, loot, battle pass and levels, and localisation keys. Each test
 * reads a runtime created in the field initialiser. Ak is built from its category and subcategory
 * bytes rather than parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using CombatMaster.Presentation.DataConfiguration;
using Newtonsoft.Json;
using Quadania;
using UnityEngine;
using Xunit;

namespace CombatMaster.Tests
{
    public class GdiTests : EngineTest
    {
        /// <summary>
        /// xUnit makes a new instance of the class for every test, so Create runs before each one.
        /// </summary>
        private readonly GDInfoRuntime _gdi = GDInfoRuntime.Create(Resources.Load<GDInfo>("GDI/GDInfo"));
        private static readonly EntityType Ak = new(EntityType.Category.Weapon, (byte)WeaponCategory.AssaultRifles, 1);

        [Fact]
        public void LooksEntitiesUpByTheirIdAndMissesUnknownOnes()
        {
            Assert.True(_gdi.TryGetInfo(Ak, out var info) && info != null);
            Assert.Same(info, _gdi.GetInfo(Ak));
            Assert.True(_gdi.Contains(EntityType.Parse("Attachment:8:1")));
            Assert.IsType<WeaponsGdInfoSection>(_gdi.GetSection(EntityType.Category.Weapon));
            // Loot subcategories take 8 bits, so codes run from 0 to 255. Slot 3 maps to 3, and
            // slot 256 does not fit, which the last assertion expects to throw.
            Assert.Equal(8, _gdi.GetSubcategoryBits(EntityType.Category.Loot));
            Assert.Equal(3, _gdi.GetSubcategoryCode(EntityType.Category.Loot, (AttachmentSlot)3));

            var unknown = new EntityType(EntityType.Category.Weapon, 9, 99);
            // An unknown id gives three outcomes depending on the lookup used: FindInfo returns
            // null, TryGetKnownInfo returns false, and GetInfo throws.
            Assert.Null(_gdi.FindInfo(unknown));
            Assert.False(_gdi.TryGetKnownInfo(unknown, out _));
            Assert.Throws<KeyNotFoundException>(() => _gdi.GetInfo(unknown));
            Assert.Throws<ArgumentOutOfRangeException>(() => _gdi.GetSubcategoryCode(EntityType.Category.Loot, (AttachmentSlot)256));
        }

        [Fact]
        public void EntityIdsConvertAndRoundTripThroughJson()
        {
            Assert.Equal(EntityType.Category.Weapon, Ak.Kind);
            Assert.Equal(Ak, (EntityType)Ak.Id);
            Assert.Equal(Ak, EntityType.Parse(Ak.ToString()));
            // LootCrate is a raw id cast to EntityType. The list must come back equal after a JSON
            // round trip.
            var json = JsonConvert.SerializeObject(new List<EntityType> { Ak, (EntityType)EntityType.LootCrate });
            Assert.Equal(new List<EntityType> { Ak, (EntityType)EntityType.LootCrate }, JsonConvert.DeserializeObject<List<EntityType>>(json));
        }

        [Fact]
        public void WeaponDataCarriesItsUseReloadAndAttachments()
        {
            var ak = _gdi.Weapons[Ak.Id];
            Assert.True(ak.IsShootingWeapon && !ak.IsMeleeWeapon && !ak.IsExplosive);
            Assert.Equal(600, ak.Rpm);
            Assert.Equal(30u, ak.DefaultMagCapacity);
            Assert.Equal(1.2f, ak.ReloadTypeExtension.ReloadMultiplier);
            Assert.Equal(EntityType.Parse("Attachment:1:1"), ak.Attachments[AttachmentSlot.Scope][0].Id);
            // The fourth and fifth modification stats of the scope attachment are expected to be
            // one negative and one with no sign.
            Assert.Equal(new[] { ModifierSign.Negative, ModifierSign.None }, ((AttachmentInfo)_gdi.GetInfo(EntityType.Parse("Attachment:1:1"))).EnumModificationStatsInfo().Skip(3).Take(2).Select(m => m.Sign));

            // ToDictionary throws on a repeated key, so this expects one weapon per subcategory in
            // the loaded data.
            var weapons = _gdi.Weapons.Infos.Cast<WeaponInfo>().ToDictionary(w => w.SubCategory);
            Assert.Equal(0.8f, weapons[WeaponCategory.Shotgun].ReloadTypeExtension.ReloadMultiplier);
            Assert.Equal(1f, weapons[WeaponCategory.Knife].ReloadTypeExtension.ReloadMultiplier);
            Assert.True(weapons[WeaponCategory.Knife].IsMeleeWeapon && weapons[WeaponCategory.Knife].IsKnife && !weapons[WeaponCategory.Knife].IsExplosive);
            Assert.True(weapons[WeaponCategory.Explosive].IsExplosive && weapons[WeaponCategory.Explosive].SubCategoryExtension is ExplosiveInfoExt);
            Assert.Equal(10f, ((CombatMaster.GDI.BattlePerkExtensionInfos.NukeBattlePerkInfoExt)_gdi.Perks.BattlePerks[0].BattlePerksInfoExt).TimeToExplosion);
        }

        [Fact]
        public void DropsPickByChanceAndCratesRollAmongUnlockedLoot()
        {
            // A chance of 100 always yields the item, and a chance of 0 never does.
            Assert.True(new ItemWithChance<int> { Chance = 100, Item = 7 }.TryGetItem(out var item) && item == 7);
            Assert.False(new ItemWithChance<int> { Chance = 0, Item = 7 }.TryGetItem(out _));

            Assert.Equal(EntityType.Parse("Resource:2:1"), ((EntityType)EntityType.Loot).AsShopLoot().EntityType);
            var locked = Usf.StateService.Player.ProgressInfo.Locked;
            // With bullets and XP loot locked, the crate is expected to roll health loot. The lock
            // list is cleared in finally, so a failed assertion does not leave it set.
            locked.Add(EntityType.BulletsLoot);
            locked.Add(EntityType.XpLoot);
            try
            {
                var rolled = ((EntityType)EntityType.LootCrate).AsShopLoot();
                Assert.Equal((EntityType)EntityType.HealthLoot, rolled.Type);
            }
            finally
            {
                locked.Clear();
            }

            // The first loot item becomes vehicle loot with value 5, and a vehicle info holding
            // one entry is put straight into _infos. The rolled loot is expected to count 1, not
            // the value 5.
            _gdi.Get<ShopLootInfo>(EntityType.Loot).LootItems[0] = new LootItem { EntityType = EntityType.VehicleLoot, Value = 5 };
            var vehicles = ScriptableObject.CreateInstance<CombatMaster.GDI.Data.LootVehicleInfo>();
            vehicles.Vehicles = new List<TypeInfo> { _gdi.GetInfo(Ak) };
            _gdi._infos[EntityType.VehicleLoot] = vehicles;
            Assert.Equal(1, ((EntityType)EntityType.Loot).AsShopLoot().Count);
        }

        [Fact]
        public void BattlePassCountsExperienceAndListsFreeAndPaidRewards()
        {
            var pass = _gdi.Get<BattlePassInfo>(_gdi.Loot.CurrentBattlePass);
            Assert.Equal(3, pass.MaxLevel);
            Assert.Equal(7000u, pass.TotalExp);
            Assert.Equal(1500u, pass.GetExperienceOnLevel(2));
            // Level 2 on its own needs 1500, and the total through level 2 is 2500.
            Assert.Equal(2500u, pass.GetTotalExperience(2));
            var text = pass.ToString();
            // The free rewards are the text before "Paid". Level 3 has a CallingCard line there,
            // and level 2 has no line at all.
            var free = text.Substring(0, text.IndexOf("Paid", StringComparison.Ordinal));
            Assert.Contains("\n3: CallingCard", free);
            Assert.DoesNotContain("\n2:", free);
        }

        [Fact]
        public void LevelsFollowExperienceAndHighlightsOrderByFlags()
        {
            var levels = _gdi.LevelsInfo;
            // Traced: 0 XP is level 1, 2499 is still level 2, 2500 reaches level 3 (matching
            // GetXpOfLevel(3)), and 999999 stops at level 6.
            Assert.Equal(new byte[] { 1, 2, 3, 6 }, new uint[] { 0, 2499, 2500, 999999 }.Select(levels.GetLevelByXp));
            Assert.Equal(2500u, levels.GetXpOfLevel(3));
            Assert.Equal(50, _gdi.BattleInfo.Headshot);
            Assert.True(new BattleHighlight(BattleHighlight.Headshot).CompareTo(new BattleHighlight(BattleHighlight.BaseKill)) > 0);
        }

        [Fact]
        public void LocalisationKeysComeFromTheirConstants()
        {
            Assert.Equal("gd_attachment_scope", AttachmentSlot.Scope.GetLocalizationKey());
            Assert.Equal("loc_camo_type_fade_unlock_condition", CamoType.Fade.GetUnlockConditionKey());
            // Woodland has no unlock condition, so its key is null.
            Assert.Null(CamoType.Woodland.GetUnlockConditionKey());
            Assert.Equal("loc_detail_color_type_chrome", PaintFinish.Chrome.GetLocalizationKey());
            Assert.Equal("loc_tracer_dragon_breath", TracerColor.DragonBreath.GetLocalizationKey());
            Assert.Equal("loc_rarity_relic", ItemRarity.Relic.GetLocalizationKey());
        }
    }
}
