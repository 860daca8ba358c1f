using System;

namespace CombatMaster.GDI
{
    /// <summary>
    /// Settings a game mode adds to its matches.
    /// </summary>
    [Serializable]
    public abstract class MatchInfoExt
    {
    }
}
