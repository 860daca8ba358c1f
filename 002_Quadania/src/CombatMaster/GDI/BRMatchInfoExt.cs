using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
    /// <summary>
    /// Battle royale: the side of the square its map covers, in metres around the map's centre; the safe zones it
    /// closes to one after the other, each after the zone time; and the helicopter's path over the map (x, z).
    /// </summary>
    [Serializable]
    public class BRMatchInfoExt : MatchInfoExt
    {
        public float MapSize = 1000f;
        public float ZoneTime = 120f;
        public List<BRZoneData> Zones = new List<BRZoneData>();
        public Vector2 HelicopterStart;
        public Vector2 HelicopterEnd;
    }
}
