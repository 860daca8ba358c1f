/*
 * Match settings extension that adds nothing to MatchInfoExt.
 */
using System;

namespace CombatMaster.GDI
{
    [Serializable]
    public class TdmMatchInfoExt : MatchInfoExt
    {
    }
}
