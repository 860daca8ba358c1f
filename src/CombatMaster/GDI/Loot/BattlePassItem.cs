/*
 * One battle pass level entry, with a paid flag, the experience it needs and its loot items.
 */
using System;
using System.Collections.Generic;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    public struct BattlePassItem
    {
        public byte Level;
        public bool IsPaid;
        public uint ExpForLevel;
        public List<LootItem> LootItems;

        /// <summary>
        /// Gives the first loot item, or the default value when the list is null or empty.
        /// </summary>
        public LootItem GetRewardedItemInfo() => LootItems != null && LootItems.Count > 0 ? LootItems[0] : default;
    }
}
