/*
 * Checks a new profile built from the game data loaded in the constructor. It covers the starting
 * contents, JSON save and load round trips, cloning, refusal of bad JSON, the arsenal's equip
 * rules, and how battle pass experience splits into levels. xUnit builds a fresh instance for each
 * test, so every test gets its own new profile. Wait blocks on the asynchronous save and load
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Client.Profile.Store;
using CombatMaster.GDI;
using Newtonsoft.Json;
using Quadania;
using UnityEngine;
using Xunit;

namespace CombatMaster.Tests
{
    public class ProfileTests : EngineTest
    {
        /// <summary>
        /// Ak, Knife and Shotgun are the weapons a new profile owns; Launcher is one it does not
        /// own.
        /// </summary>
        private static readonly EntityType Ak = EntityType.Parse("Weapon:4:1"), Shotgun = EntityType.Parse("Weapon:2:1"), Knife = EntityType.Parse("Weapon:0:1"),
            Launcher = EntityType.Parse("Weapon:6:1"), RedDot = EntityType.Parse("Attachment:1:1"), LongBarrel = EntityType.Parse("Attachment:2:1");
        private static readonly BattleHighlight Headshot = new(BattleHighlight.Headshot);

        private readonly ProfileStorage _profile;

        public ProfileTests()
        {
            // Registers the game data that the new profile's starting contents are asserted
            // against.
            GDInfoRuntime.Create(Resources.Load<GDInfo>("GDI/GDInfo"));
            _profile = ProfileStorage.NewProfile(null);
        }

        /// <summary>
        /// Blocks until the UniTask completes and rethrows its exception, so Assert.Throws can see
        /// load failures.
        /// </summary>
        private static T Wait<T>(Cysharp.Threading.Tasks.UniTask<T> task) => task.GetAwaiter().GetResult();

        [Fact]
        public void NewProfileComesFromTheGameDataSavesLoadsBackEqualAndClonesApart()
        {
            Assert.Equal(100u, _profile.Resources.Hard);
            Assert.Equal(EntityType.Parse("Operators:0:1"), _profile.Character._equippedOperator);
            Assert.Equal(new[] { Ak, Knife, Shotgun }, _profile.Arsenal.GetOwnedWeapons());
            Assert.Equal(EntityType.Parse("Perks:0:1"), _profile.Arsenal.EquippedBattlePerks[0]);
            Assert.Equal(EntityType.Parse("Loot:3:1"), _profile.Loot._battlePassDatas.Single().BattlePassId);
            Assert.Equal(3, _profile.Quests.GetChallengeCount());

            var json = Wait(_profile.Save());
            var loaded = Wait(ProfileStorage.Load(json));
            // Saving the loaded profile must give the same JSON, so nothing is lost or reordered
            // on the way through.
            Assert.Equal(json, Wait(loaded.Save()));
            Assert.Equal(Shotgun, loaded.Arsenal.Loadouts[1][LoadoutSlot.Primary].Item);
            Assert.Equal(_profile.Quests.GetDailyChallenges().Tasks, loaded.Quests.GetDailyChallenges().Tasks);
            // MaxLevel is read from the game data and is not written to the JSON.
            Assert.DoesNotContain("MaxLevel", json);

            // Changes to the clone (an equip, a headshot highlight, cleared emblems) must leave
            // the loaded profile's JSON unchanged.
            var clone = loaded.Clone();
            Assert.True(clone.Arsenal.TryEquipLoadoutItem(0, LoadoutSlot.Primary, new LoadoutItem { Item = Shotgun }));
            clone.Quests.ApplyHighlight(ProfileState.Loaded, Headshot);
            clone.Character._boughtEmblems.Clear();
            Assert.Equal(json, Wait(loaded.Save()));
        }

        [Fact]
        public void MalformedOrMisshapedProfileJsonIsRefused()
        {
            // Broken JSON syntax throws a reader exception. Valid JSON of the wrong shape, a
            // number for Arsenal, throws a serialization exception.
            Assert.Throws<JsonReaderException>(() => Wait(ProfileStorage.Load("{\"Info\": {\"Version\": 3,,}")));
            Assert.Throws<JsonSerializationException>(() => Wait(ProfileStorage.Load("{\"Arsenal\": 5}")));
        }

        [Fact]
        public void ArsenalEquipsOwnedWeaponsWithUnlockedAttachmentsAndReadsTheSlotBack()
        {
            // The ref local makes each equip below change the profile's own arsenal.
            ref var arsenal = ref _profile.Arsenal;
            Assert.Equal(Ak, arsenal.FavoriteLoadout[LoadoutSlot.Primary].Item);
            Assert.True(arsenal.IsAttachmentSlotUnlocked(Ak, AttachmentSlot.Scope));

            // Loadout 1 takes the AK with a red dot and then a second attachment. Making it the
            // favorite lets FavoriteLoadout read it back with both attachments in order.
            Assert.True(arsenal.TryEquipLoadoutItem(1, LoadoutSlot.Primary, new LoadoutItem { Item = Ak, Attachments = new List<EntityType> { RedDot } }));
            Assert.True(arsenal.TryEquipAttachment(1, LoadoutSlot.Primary, EntityType.Parse("Attachment:6:1")));
            arsenal.SetFavoriteLoadoutIndex(1);

            var slot = arsenal.FavoriteLoadout[LoadoutSlot.Primary];
            Assert.Equal(Ak, slot.Item);
            Assert.Equal(new[] { RedDot, EntityType.Parse("Attachment:6:1") }, slot.Attachments);
            Assert.True(arsenal.IsItemEquipped(1, LoadoutSlot.Primary, Ak) && arsenal.IsAttachmentEquipped(1, LoadoutSlot.Primary, RedDot));
            Assert.True(arsenal.IsEntityOwned(RedDot) && !arsenal.IsEntityOwned(Launcher));
        }

        [Fact]
        public void ArsenalRefusesWrongSlotsUnownedWeaponsAndAttachmentsAboveTheWeaponLevel()
        {
            ref var arsenal = ref _profile.Arsenal;
            // Refused in turn: a knife in the primary slot, the unowned Launcher, loadout index 3,
            // an attachment on the secondary slot, and the long barrel above the AK's level, both
            // with the item and alone. Loadout 0 keeps its bare AK.
            Assert.False(arsenal.TryEquipLoadoutItem(0, LoadoutSlot.Primary, new LoadoutItem { Item = Knife }));
            Assert.False(arsenal.TryEquipLoadoutItem(0, LoadoutSlot.Special, new LoadoutItem { Item = Launcher }));
            Assert.False(arsenal.TryEquipLoadoutItem(3, LoadoutSlot.Primary, new LoadoutItem { Item = Ak }));
            Assert.False(arsenal.TryEquipAttachment(0, LoadoutSlot.Secondary, RedDot));
            Assert.False(arsenal.TryEquipLoadoutItem(0, LoadoutSlot.Primary, new LoadoutItem { Item = Ak, Attachments = new List<EntityType> { LongBarrel } }));
            Assert.False(arsenal.TryEquipAttachment(0, LoadoutSlot.Primary, LongBarrel));
            Assert.Equal(Ak, arsenal.Loadouts[0][LoadoutSlot.Primary].Item);
            Assert.Empty(arsenal.Loadouts[0][LoadoutSlot.Primary].Attachments);

            var ak = arsenal.WeaponInfo(Ak, out var index);
            // Raising the AK to level 3 and writing it back at its index lets the long barrel fit.
            ak.Level = 3;
            arsenal.SetWeaponInfo(index, ak);
            Assert.True(arsenal.TryEquipAttachment(0, LoadoutSlot.Primary, LongBarrel));
            // A lambda can't capture a ref local, so the arsenal goes into an ordinary local.
            // Combined slot flags are out of range.
            var copy = arsenal;
            Assert.Throws<ArgumentOutOfRangeException>(() => copy.IsItemEquipped(0, LoadoutSlot.Primary | LoadoutSlot.Secondary, Ak));
        }

        [Fact]
        public void BattlePassSplitsTotalExperienceIntoLevelAndProgressAndKeepsBeingBought()
        {
            var pass = _profile.Loot._battlePassDatas[0];
            Assert.Equal((0, 1000u), (pass.Level, pass.MaxExperienceOnLevel));

            // Worked split: level 0 needs 1000 and level 1 needs 1500, so 2600 leaves 100 on level
            // 2, whose cap is 2000. 100 / 2000 gives 0.05.
            pass.TotalExperience = 2600;
            pass.IsBought = true;
            Assert.Equal((2, 100u, 2000u, 3), (pass.Level, pass.ExperienceOnLevel, pass.MaxExperienceOnLevel, pass.MaxLevel));
            Assert.Equal(0.05f, pass.ExperiencePercent);

            // Puts pass back in the list before saving. The reload must keep IsBought and the same
            // split.
            _profile.Loot._battlePassDatas[0] = pass;
            var loaded = Wait(ProfileStorage.Load(Wait(_profile.Save()))).Loot._battlePassDatas[0];
            Assert.True(loaded.IsBought);
            Assert.Equal((2, 100u, 2600u), (loaded.Level, loaded.ExperienceOnLevel, loaded.TotalExperience));
        }

        [Fact]
        public void BattlePassKeepsExperiencePastItsLastLevelAndNeedsItsPassInTheGameData()
        {
            var pass = _profile.Loot._battlePassDatas[0];
            // Past the last level, 3, the rest stays on it: 10000 − (1000 + 1500 + 2000) = 5500.
            pass.TotalExperience = 10000;
            Assert.Equal((3, 5500u, 10000u), (pass.Level, pass.ExperienceOnLevel, pass.TotalExperience));

            // An id with no pass in the game data throws when MaxLevel is read.
            Assert.Throws<KeyNotFoundException>(() => new BattlePassData(EntityType.Parse("Loot:3:9")).MaxLevel);
        }
    }
}
