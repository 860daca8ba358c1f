/*
 * Match settings extension with a bomb explosion time of 45 by default.
 */
using System;

namespace CombatMaster.GDI
{
    [Serializable]
    public class SNDMatchInfoExt : MatchInfoExt
    {
        public float BombExplosionTime = 45f;
    }
}
