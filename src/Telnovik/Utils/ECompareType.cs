/*
 * Names six comparison relations, from equality through inclusive greater-than and less-than
 * checks.
 */
namespace Telnovik.Utils
{
    public enum ECompareType
    {
        Equal,
        NotEqual,
        MoreThan,
        LessThan,
        EqualAndMore,
        EqualAndLess,
    }
}
