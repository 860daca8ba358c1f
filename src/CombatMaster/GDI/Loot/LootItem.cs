/*
 * Serializable loot entry pairing a reward kind and entity type with a count, plus lazily created
 * loot data.
 */
using System;

namespace CombatMaster.GDI.Loot
{
    [Serializable]
    public struct LootItem
    {
        public Quadania.RewardItemType Reward;
        public EntityType EntityType;
        public int Value;
        public EntityType LootId;

        private LootData _data, _randomData;

        /// <summary>
        /// Type and Count are aliases for the EntityType and Value fields.
        /// </summary>
        public EntityType Type { get => EntityType; set => EntityType = value; }
        public int Count { get => Value; set => Value = value; }
        /// <summary>
        /// Created on first read, then reused.
        /// </summary>
        public LootData Data => _data ??= new LootData();
        public LootData RandomData => _randomData ??= new LootData();

        public override string ToString() => $"{Reward} {EntityType} x{Value}";
    }
}
