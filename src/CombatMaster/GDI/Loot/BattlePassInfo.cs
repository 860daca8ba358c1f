/*
 * Holds one battle pass season's setup: store keys, an end time, and three tables of reward items
 * (instant, level and extent). InitWithGDInfo merges the three tables into AllBattlePassItems,
 * which TotalExp reads, so it has to run before TotalExp is used. The per-level experience helpers
 * read only the level table, and ToString builds a readable listing of the rewards by section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    [EntityType(EntityType.Category.Loot, 3)]
    [CreateAssetMenu(fileName = "BattlePassInfo", menuName = "CombatMaster/GDI/BattlePassInfo", order = 0)]
    public class BattlePassInfo : TypeInfo
    {
        public byte Season;
        public StoreKey PremiumEnterStoreKey;
        public int PremiumEnterAdditionLevels;
        public StoreKey AddLevelsStoreKey;
        public int BuyLevelsAmount;
        public StoreKey BaseEnterStoreKey;
        public UnixDateTimeUtc DateTimeEnd;
        [Table] public BattlePassItem[] InstanceBattlePassItems;
        [Table] public BattlePassItem[] LevelsBattlePassItems;
        [Table] public BattlePassItem[] ExtentBattlePassItems;

        [SerializeField] [Header("Preview Settings")]
        List<OperatorPreviewSettings> _previewSettings;
        
        [HideInInspector] public List<BattlePassItem> AllBattlePassItems;

        [Serializable]
        struct OperatorPreviewSettings
        {
            [EntityType(EntityType.Category.Operators, 0)]
            public EntityType OperatorId;
            [EntityType(EntityType.Category.Weapon)]
            public EntityType PrimaryWeaponPreview;
            [EntityType(EntityType.Category.Weapon)]
            public EntityType SecondaryWeaponPreview;
            [EntityType(EntityType.Category.Character, 2, hasForce = true)]
            public EntityType WristbandPreview;
        }

        /// <summary>
        /// Sums ExpForLevel over all three tables, so instant and extent items count too, unlike
        /// GetTotalExperience, which reads only the level table.
        /// </summary>
        public uint TotalExp => (uint)AllBattlePassItems.Sum(x=>x.ExpForLevel);

        /// <summary>
        /// Max throws on an empty sequence, so an empty level table yields 0 instead.
        /// </summary>
        public byte MaxLevel => LevelsBattlePassItems.Length == 0 ? (byte)0 : LevelsBattlePassItems.Max(item => item.Level);

        /// <summary>
        /// A level with no item gives 0 through DefaultIfEmpty. If several items share a level, for
        /// example a free and a paid one, the largest ExpForLevel is returned rather than their
        /// sum.
        /// </summary>
        public uint GetExperienceOnLevel(byte level) => (uint)LevelsBattlePassItems.Where(item => item.Level == level).Select(item => (long)item.ExpForLevel).DefaultIfEmpty(0).Max();

        public uint GetTotalExperience(byte level)
        {
            uint total = 0;
            // The i != 0 check stops the byte counter when it wraps: with level 255, i++ turns 255
            // into 0, which would otherwise loop forever. Level 3 sums levels 1 to 3, and level 0
            // returns 0.
            for (byte i = 1; i <= level && i != 0; i++)
                total += GetExperienceOnLevel(i);
            return total;
        }

        public override void InitWithGDInfo(GDInfoRuntime info)
        {
            // Rebuilt on every call, in instant, level, extent order.
            AllBattlePassItems = InstanceBattlePassItems.Concat(LevelsBattlePassItems).Concat(ExtentBattlePassItems).ToList();
        }

        public override string ToString()
        {
            string stringValueLevels = LevelsBattlePassItems.Where(item => !item.IsPaid)
                .Aggregate("Level Reward Items:", (current, item) => current +
                                                                     $"\n{item.Level}: {item.GetRewardedItemInfo().ToString()}");

            string stringValuePaid = LevelsBattlePassItems.Where(item => item.IsPaid)
                .Aggregate("\n\nPaid Level Reward Items:", (current, item) => current +
                                                                              $"\n{item.Level}: {item.GetRewardedItemInfo().ToString()}");
            // Only paid extent items are listed, while level items are split into free and paid
            // sections.
            string stringValueExtent = ExtentBattlePassItems.Where(item => item.IsPaid).Aggregate("\n\nExtent Level Reward Items:",
                (current, item) => current +
                                   $"\n{item.Level}: {item.GetRewardedItemInfo().ToString()}");
            string stringValue = "Instant Reward Items:";
            foreach (var item in InstanceBattlePassItems)
            {
                stringValue += $"\n{item.GetRewardedItemInfo().ToString()}";
            }
            // Instant items are listed without a level prefix, and the sections join in instant,
            // free, paid, extent order.
            return stringValue + stringValueLevels + stringValuePaid+ stringValueExtent;
        }
    }
}
