using System;
using UnityEngine;

namespace CombatMaster.GDI
{
    /// <summary>
    /// A safe zone of a battle royale map: its centre on the map (x, z) and its radius, in metres.
    /// </summary>
    [Serializable]
    public struct BRZoneData
    {
        public Vector2 Center;
        public float Radius;
    }
}
