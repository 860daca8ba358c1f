using System;
using System.Collections.Generic;
using System.Linq;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    [Entity(EntityType.EntityGroup.Loot, 3)]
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
            [Entity(EntityType.EntityGroup.Operators, 0)]
            public EntityType OperatorId;
            [Entity(EntityType.EntityGroup.Weapon)]
            public EntityType PrimaryWeaponPreview;
            [Entity(EntityType.EntityGroup.Weapon)]
            public EntityType SecondaryWeaponPreview;
            [Entity(EntityType.EntityGroup.Character, 2, hasForce = true)]
            public EntityType WristbandPreview;
        }

        public uint TotalExp => (uint)AllBattlePassItems.Sum(x=>x.ExpForLevel);

        public override string ToString()
        {
            string stringValueLevels = LevelsBattlePassItems.TakeWhile(item => !item.IsPaid)
                .Aggregate("Level Reward Items:", (current, item) => current +
                                                                     $"\n{item.Level}: {item.GetRewardedItemInfo().ToString()}");

            string stringValuePaid = LevelsBattlePassItems.Where(item => item.IsPaid)
                .Aggregate("\n\nPaid Level Reward Items:", (current, item) => current +
                                                                              $"\n{item.Level}: {item.GetRewardedItemInfo().ToString()}");
            string stringValueExtent = ExtentBattlePassItems.Where(item => item.IsPaid).Aggregate("\n\nExtent Level Reward Items:",
                (current, item) => current +
                                   $"\n{item.Level}: {item.GetRewardedItemInfo().ToString()}");
            string stringValue = "Instant Reward Items:";
            foreach (var item in InstanceBattlePassItems)
            {
                stringValue += $"\n{item.GetRewardedItemInfo().ToString()}";
            }
            return stringValue + stringValueLevels + stringValuePaid+ stringValueExtent;
        }
    }
}
