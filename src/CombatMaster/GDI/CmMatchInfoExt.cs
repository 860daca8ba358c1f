/*
 * Match settings extension that adds a death zone time, 60 by default.
 */
using System;

namespace CombatMaster.GDI
{
    [Serializable]
    public class CmMatchInfoExt : MatchInfoExt
    {
        public float DeathZoneTime = 60f;
    }
}
