/*
 * Subclass of the generic List that adds no members, so it behaves exactly as List<T>.
 */
using System.Collections.Generic;

namespace CombatMaster.Battle
{
    public class StatList<T> : List<T>
    {
    }
}
