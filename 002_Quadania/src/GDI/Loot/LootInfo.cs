using UnityEngine;
using System.Collections.Generic;
using System;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    [GdiEntity(EntityType.Kind.Loot)]
    [CreateAssetMenu(fileName = "LootInfo", menuName = "CombatMaster/GDI/LootInfo")]
    public class LootInfo : TypeInfo
    {
        public List<LootItem> LootItems;
    }
}
