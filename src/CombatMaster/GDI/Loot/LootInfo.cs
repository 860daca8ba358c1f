/*
 * A Unity asset holding loot items, exposed both as per-level wrappers and as a value table keyed
 * by entity type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    [EntityType(EntityType.Category.Loot)]
    [CreateAssetMenu(fileName = "LootInfo", menuName = "CombatMaster/GDI/LootInfo")]
    public class LootInfo : TypeInfo
    {
        public List<LootItem> LootItems;

        public struct LevelLoot
        {
            public LootItem Loot;
        }

        /// <summary>
        /// Rebuilt on each access, one entry per item in list order.
        /// </summary>
        public LevelLoot[] PerLevelInfo => LootItems.Select(loot => new LevelLoot { Loot = loot }).ToArray();

        /// <summary>
        /// Two items sharing an EntityType make ToDictionary throw.
        /// </summary>
        public Dictionary<EntityType, int> Table => LootItems.ToDictionary(loot => loot.EntityType, loot => loot.Value);
    }
}
