/*
 * One circular zone on a 2D plane, given by its center and radius.
 */
using System;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable]
    public struct BRZoneData
    {
        public Vector2 Center;
        public float Radius;
    }
}
