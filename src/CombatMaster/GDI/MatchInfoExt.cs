/*
 * Abstract serializable base for the match settings extensions; it declares no members.
 */
using System;

namespace CombatMaster.GDI
{
    [Serializable]
    public abstract class MatchInfoExt
    {
    }
}
