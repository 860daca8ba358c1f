/*
 * Battle royale match settings: map size, zone time, zone list and the two ends of the helicopter
 * path. The defaults of 1000 and 120 apply to new instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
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
