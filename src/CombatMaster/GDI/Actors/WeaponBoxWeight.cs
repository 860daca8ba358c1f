/*
 * Serializable pairing of a weapon box entity id with a weight; Range limits the weight to 0 to
 * 100, but only when edited in the Unity inspector.
 */
using System;
using UnityEngine;

namespace CombatMaster.GDI.Actors
{
    [Serializable]
    public struct WeaponBoxWeight
    {
        [EntityType(EntityType.Category.Actors, 2)]
        public EntityType WeaponBoxId;
        [Range(0, 100)]
        public int Weight;
    }
}
