/*
 * Reads and changes the local profile: a static accessor over the profile controller, a shared
 * Bank instance, and Grant, which files a loot item into the arsenal, the XP token list or the
 * matching owned cosmetic list. LootStore answers whether a shop bundle was already bought.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;

namespace CombatMaster.View
{
    public class Player
    {
        public static ProfileStorage Profile
        {
            // Null when the controller has no profile yet; Grant and LootStore need it to be set.
            get => LocalProfileController.Instance.Profile?.Raw;
            set => LocalProfileController.Instance.SetProfile(value);
        }

        public static Player Bank { get; } = new Player();

        /// <summary>
        /// Returns the shared Bank, not this instance.
        /// </summary>
        public Player Wallet => Bank;

        public LootStore GetLootStore() => new LootStore();

        public static void Grant(LootItem item)
        {
            ref var character = ref Profile.Character;
            // Reward types without an owned list map to null and are only handled by the weapon or
            // token branches below.
            var owned = item.Reward switch
            {
                Quadania.RewardItemType.Emblem => character._boughtEmblems,
                Quadania.RewardItemType.CallingCard => character._boughtCallingCards,
                Quadania.RewardItemType.Operator => character._boughtOperators,
                Quadania.RewardItemType.Wristband => character._boughtWristband,
                _ => null
            };
            // Checked in order: weapons go to the arsenal, then any entity with DoubleXpTokenInfo
            // adds item.Value copies (Value 3 adds three tokens), and otherwise the entity joins
            // its owned list once, duplicates skipped.
            if (item.Reward == Quadania.RewardItemType.Weapon) Profile.Arsenal.AddWeapon(item.EntityType);
            else if (GameBins.Entities.Get<DoubleXpTokenInfo>(item.EntityType) != null) Profile.Resources.XpTokens.AddRange(Enumerable.Repeat(item.EntityType, item.Value));
            else if (owned != null && !owned.Contains(item.EntityType)) owned.Add(item.EntityType);
        }

        public sealed class LootStore : IDisposable
        {
            public bool Contains(EntityType bundle) => Profile.Loot._boughtShopBundles.Contains(bundle);

            /// <summary>
            /// The body is empty, so a using block around LootStore releases nothing.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }
}
