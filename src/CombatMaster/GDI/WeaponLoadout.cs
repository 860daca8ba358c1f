/*
 * One named loadout with six item slots, which JSON serializes by field. An indexer maps each
 * LoadoutSlot value to its field for both reading and writing.
 */
using System;
using Newtonsoft.Json;

namespace CombatMaster.GDI
{
    [JsonObject(MemberSerialization.Fields)]
    public struct WeaponLoadout
    {
        [JsonProperty] public string Name;
        [JsonProperty] public LoadoutItem Primary;
        [JsonProperty] public LoadoutItem Secondary;
        [JsonProperty] public LoadoutItem Perk;
        [JsonProperty] public LoadoutItem Lethal;
        [JsonProperty] public LoadoutItem Tactical;
        [JsonProperty] public LoadoutItem Special;

        /// <summary>
        /// Both accessors throw ArgumentOutOfRangeException for any slot value outside the six
        /// named ones, such as an integer cast to LoadoutSlot.
        /// </summary>
        public LoadoutItem this[LoadoutSlot slot]
        {
            // Marking the getter readonly lets it run on readonly instances without the compiler
            // making a defensive copy.
            readonly get => slot switch
            {
                LoadoutSlot.Primary => Primary, LoadoutSlot.Secondary => Secondary, LoadoutSlot.Perk => Perk,
                LoadoutSlot.Lethal => Lethal, LoadoutSlot.Tactical => Tactical, LoadoutSlot.Special => Special,
                _ => throw new ArgumentOutOfRangeException(nameof(slot), slot, "not one loadout slot")
            };
            // Since this is a struct, setting a slot changes only this copy; a loadout read by
            // value from a collection must be stored back.
            set
            {
                switch (slot)
                {
                    case LoadoutSlot.Primary: Primary = value; break;
                    case LoadoutSlot.Secondary: Secondary = value; break;
                    case LoadoutSlot.Perk: Perk = value; break;
                    case LoadoutSlot.Lethal: Lethal = value; break;
                    case LoadoutSlot.Tactical: Tactical = value; break;
                    case LoadoutSlot.Special: Special = value; break;
                    default: throw new ArgumentOutOfRangeException(nameof(slot), slot, "not one loadout slot");
                }
            }
        }
    }
}
