using System;

namespace CombatMaster.GDI
{
    /// <summary>
    /// Team deathmatch: no settings beyond the match's own.
    /// </summary>
    [Serializable]
    public class TdmMatchInfoExt : MatchInfoExt
    {
    }
}
