using System;

namespace CombatMaster.GDI
{
    /// <summary>
    /// Search and destroy: the seconds a planted bomb takes to explode.
    /// </summary>
    [Serializable]
    public class SNDMatchInfoExt : MatchInfoExt
    {
        public float BombExplosionTime = 45f;
    }
}
