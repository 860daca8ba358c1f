/*
 * Match platform choice; Any is the zero default, then Pc, Mobile and Console.
 */
namespace CombatMaster.Battle
{
    public enum MatchPlatform
    {
        Any,
        Pc,
        Mobile,
        Console
    }
}
