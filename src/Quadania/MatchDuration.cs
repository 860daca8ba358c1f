/*
 * Lists match durations numbered 0 to 3 in order, with Infinity set apart at 255.
 */
namespace Quadania
{
    public enum MatchDuration : int
    {
        _3Min,

        _5Min,

        _8Min,

        _13Min,
        Infinity = 255
    }
}
