using System;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    public struct LootItem
    {
        public RewardKind Reward;
        public EntityType EntityType;
        public int Value;
        public EntityType LootId;
    }
}
