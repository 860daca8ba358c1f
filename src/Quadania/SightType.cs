/*
 * Lists sight types; None is 0, followed by Reflex, ACOG and Sniper.
 */
namespace Quadania
{
    public enum SightType : int
    {
        None,

        Reflex,

        ACOG,
        Sniper
    }
}
