using System.Collections.Generic;

namespace CombatMaster.Battle
{
    /// <summary>
    /// A list of stat entries
    /// </summary>
    public class StatList<T> : List<T>
    {
    }
}
