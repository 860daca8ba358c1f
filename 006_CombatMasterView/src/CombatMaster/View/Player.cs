using System;
using System.Collections.Generic;
using System.Linq;
using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;

namespace CombatMaster.View
{
    /// <summary>
    /// The local player: the profile the lobby shows and changes. Its wallet (the bank: one per player) gives a store of
    /// the loot the player owns; loot bought or won is granted to the profile.
    /// </summary>
    public class Player
    {
        /// <summary>The local profile, as its holder keeps it</summary>
        public static ProfileStorage Profile
        {
            get => LocalProfileController.Instance.Profile?.Raw;
            set => LocalProfileController.Instance.SetProfile(value);
        }

        public static Player Bank { get; } = new Player();

        public Player Wallet => Bank;

        public LootStore GetLootStore() => new LootStore();

        /// <summary>Gives the profile a loot item: a weapon to the arsenal, an operator or a character item to its owned ones, double-XP tokens to its resources.</summary>
        public static void Grant(LootItem item)
        {
            ref var character = ref Profile.Character;
            var owned = item.Reward switch
            {
                Quadania.RewardItemType.Emblem => character._boughtEmblems,
                Quadania.RewardItemType.CallingCard => character._boughtCallingCards,
                Quadania.RewardItemType.Operator => character._boughtOperators,
                Quadania.RewardItemType.Wristband => character._boughtWristband,
                _ => null
            };
            if (item.Reward == Quadania.RewardItemType.Weapon) Profile.Arsenal.AddWeapon(item.EntityType);
            else if (GameBins.Entities.Get<DoubleXpTokenInfo>(item.EntityType) != null) Profile.Resources.XpTokens.AddRange(Enumerable.Repeat(item.EntityType, item.Value));
            else if (owned != null && !owned.Contains(item.EntityType)) owned.Add(item.EntityType);
        }

        /// <summary>The shop bundles the player bought, read while the store is open.</summary>
        public sealed class LootStore : IDisposable
        {
            public bool Contains(EntityType bundle) => Profile.Loot._boughtShopBundles.Contains(bundle);

            public void Dispose()
            {
            }
        }
    }
}
