/*
 * Packs an entity's identity into one 32-bit value: the top byte is a Category, the next byte a
 * sub-category and the low 16 bits an index. The named uint ids use the same layout and convert
 * implicitly to and from the struct, so they compare with it directly. JSON is written as the
 * "Kind:Sub:Index" text from ToString and read back through Parse, or from a bare integer.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable, JsonConverter(typeof(EntityTypeJsonConverter))]
    public struct EntityType : IEquatable<EntityType>
    {
        /// <summary>
        /// The value is stored in the top byte of every id, so reordering these members would
        /// change every packed id; None is 0 and WeaponBox is 11.
        /// </summary>
        public enum Category : byte
        {
            None, Weapon, Attachment, Operators, Loot, Character, Resource, Perks, Actors, Map, Match, WeaponBox
        }

        /// <summary>
        /// These are shorthands for Category values, not ids; by contrast, Loot below is a full
        /// uint id (category Loot, index 1).
        /// </summary>
        public const Category Weapon = Category.Weapon;
        public const Category Attachment = Category.Attachment;
        public const Category Operators = Category.Operators;
        public const Category Character = Category.Character;

        /// <summary>
        /// Shift binds tighter than |, so WatchFaceId is Character (5) in the top byte plus
        /// sub-category 3, which gives 0x05030000.
        /// </summary>
        private const uint LootId = (uint)Category.Loot << 24, ResourceId = (uint)Category.Resource << 24,
            OperatorId = (uint)Category.Operators << 24, WeaponId = (uint)Category.Weapon << 24, WatchFaceId = (uint)Category.Character << 24 | 3 << 16;

        public const uint Null = 0;
        public const uint Empty = Null;
        public const uint Loot = LootId | 1, LootCrate = LootId | 2, HealthLoot = LootId | 3, ArmorLoot = LootId | 4, BulletsLoot = LootId | 5,
            FuelLoot = LootId | 6, XpLoot = LootId | 7, GrenadeLoot = LootId | 8, AbilityLoot = LootId | 9, MagazineLoot = LootId | 10,
            VehicleLoot = LootId | 11, AdFakeLoot = LootId | 12;
        public const uint SelfReviveResource = ResourceId | 15 << 16 | 1, BuyStationGasMaskResource = ResourceId | 15 << 16 | 2;
        public const uint N = WatchFaceId | 1, Box = WatchFaceId | 2, Xs = WatchFaceId | 3, Xl = WatchFaceId | 4;
        /// <summary>
        /// RODDefault keeps sub-category 0 while the others use 1 to 5; AutomaticRifleDefault is
        /// 0x01010001 and prints as "Weapon:1:1".
        /// </summary>
        public const uint RODDefault = WeaponId | 1, AutomaticRifleDefault = WeaponId | 1 << 16 | 1, ShotgunDefault = WeaponId | 2 << 16 | 1,
            SniperRifleDefault = WeaponId | 3 << 16 | 1, GrenadeLauncherDefault = WeaponId | 4 << 16 | 1, RocketLauncherDefault = WeaponId | 5 << 16 | 1;
        public const uint SniperLeghar = OperatorId | 1, Sniper_1 = OperatorId | 2, Sniper_2 = OperatorId | 3, Sniper_3_Layla = OperatorId | 4,
            TacticalLeghar = OperatorId | 5, Tactical_1 = OperatorId | 6, Tactical_2 = OperatorId | 7,
            Berserker_Leghar = OperatorId | 8, Berserker_1 = OperatorId | 9, Berserker_2 = OperatorId | 10, Berserker_3 = OperatorId | 11,
            BigMan_Leghar = OperatorId | 12, Heavy_1 = OperatorId | 13, Heavy_2 = OperatorId | 14, Heavy_Leona = OperatorId | 15,
            EngineerLeghar = OperatorId | 16, Engineer_1 = OperatorId | 17, Engineer_2 = OperatorId | 18, Engineer_3 = OperatorId | 19,
            MedicLeghar = OperatorId | 20, Medic_1 = OperatorId | 21, Medic_2 = OperatorId | 22, Medic_3_Yvette = OperatorId | 23,
            TroublemakerLeghar = OperatorId | 24, Troublemaker_1 = OperatorId | 25, Troublemaker_2 = OperatorId | 26, Troublemaker_3 = OperatorId | 27,
            AviatorLeghar = OperatorId | 28, Aviator_1 = OperatorId | 29, Aviator_2 = OperatorId | 30, Aviator_3 = OperatorId | 31;

        [SerializeField] private uint _id;

        /// <summary>
        /// The byte and ushort widths keep the three fields from overlapping.
        /// </summary>
        public EntityType(Category category, byte subCategory, ushort index) => _id = (uint)category << 24 | (uint)subCategory << 16 | index;

        public uint Id => _id;
        public uint Key => _id;
        /// <summary>
        /// The top byte is cast to Category without a check, so an id built from a raw uint can
        /// give a value with no enum name.
        /// </summary>
        public Category Kind => (Category)(_id >> 24);
        public byte SubCategory => (byte)(_id >> 16);
        public ushort Index => (ushort)_id;

        public static implicit operator uint(EntityType type) => type._id;
        public static implicit operator EntityType(uint id) => new() { _id = id };

        public bool Equals(EntityType other) => _id == other._id;
        public override bool Equals(object obj) => obj is EntityType other && Equals(other);
        public override int GetHashCode() => (int)_id;
        public static bool operator ==(EntityType left, EntityType right) => left._id == right._id;
        public static bool operator !=(EntityType left, EntityType right) => left._id != right._id;
        /// <summary>
        /// HealthLoot (0x04000003) prints as "Loot:0:3"; an unnamed category prints as its number,
        /// which Parse still accepts.
        /// </summary>
        public override string ToString() => $"{Kind}:{SubCategory}:{Index}";

        public static EntityType Parse(string text)
        {
            // Three colon-separated parts are read as category, sub-category and index, the
            // inverse of ToString; any other text must be a plain uint, and bad text throws from
            // the Parse calls.
            var parts = text.Split(':');
            return parts.Length == 3
                ? new EntityType(Enum.Parse<Category>(parts[0]), byte.Parse(parts[1]), ushort.Parse(parts[2]))
                : uint.Parse(text);
        }
    }

    public class EntityTypeJsonConverter : JsonConverter<EntityType>
    {
        public override void WriteJson(JsonWriter writer, EntityType value, JsonSerializer serializer) => writer.WriteValue(value.ToString());

        public override EntityType ReadJson(JsonReader reader, Type objectType, EntityType existingValue, bool hasExistingValue, JsonSerializer serializer) =>
            reader.TokenType == JsonToken.Integer ? (uint)(long)reader.Value : EntityType.Parse((string)reader.Value);
    }
}
