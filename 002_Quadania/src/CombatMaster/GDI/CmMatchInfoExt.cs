using System;

namespace CombatMaster.GDI
{
    /// <summary>
    /// Combat Master: the last seconds of the match, during which the death zone closes in.
    /// </summary>
    [Serializable]
    public class CmMatchInfoExt : MatchInfoExt
    {
        public float DeathZoneTime = 60f;
    }
}
