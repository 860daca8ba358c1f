/*
 * A pickup loot item that carries a value-type record of a dropped weapon: its network id, item
 * data, variant, count and place. The record compares and hashes all five fields, so two records
 * match only when every field matches.
 */
using System;
using System.Collections.Generic;
using Photon.Bolt;

namespace CombatMaster.View.Battle
{
    public class DroppedWeapon : CombatMaster.Battle.Gameplay.BattlePickUpLootItem
    {
        public DroppedWeaponData WeaponData;

        public void Setup(
            Photon.Bolt.NetworkId id,
            global::ItemData data,
            global::ItemVariant variant,
            uint count = 1,
            uint place = 0
        ) { }

        public struct DroppedWeaponData : IEquatable<DroppedWeaponData>
        {
            public NetworkId Id;
            public global::ItemData Data;
            public global::ItemVariant Variant;
            public uint Count;
            public uint Place;

            public bool Equals(DroppedWeaponData other)
            {
                return EqualityComparer<NetworkId>.Default.Equals(Id, other.Id)
                    && EqualityComparer<global::ItemData>.Default.Equals(Data, other.Data)
                    && EqualityComparer<global::ItemVariant>.Default.Equals(Variant, other.Variant)
                    && Count == other.Count
                    && Place == other.Place;
            }

            public override bool Equals(object obj)
            {
                // A null or an object of any other type gives false; a boxed record is unboxed and
                // compared field by field.
                return obj is DroppedWeaponData other && Equals(other);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // Each step multiplies by 31 and adds the next field's hash, wrapping on
                    // overflow; with id hash 1, the other hashes 0 and Count 1, the result is
                    // 923552.
                    int hash = EqualityComparer<NetworkId>.Default.GetHashCode(Id);
                    hash = hash * 31 + EqualityComparer<global::ItemData>.Default.GetHashCode(Data);
                    hash = hash * 31 + EqualityComparer<global::ItemVariant>.Default.GetHashCode(Variant);
                    // A Count above int.MaxValue wraps to a negative int here, so 4294967295 adds
                    // -1.
                    hash = hash * 31 + (int)Count;
                    hash = hash * 31 + (int)Place;
                    return hash;
                }
            }

            /// <summary>
            /// Both operators go through Equals, so they always agree with the field-wise
            /// comparison.
            /// </summary>
            public static bool operator ==(DroppedWeaponData left, DroppedWeaponData right)
            {
                return left.Equals(right);
            }

            public static bool operator !=(DroppedWeaponData left, DroppedWeaponData right)
            {
                return !left.Equals(right);
            }
        }
    }
}
