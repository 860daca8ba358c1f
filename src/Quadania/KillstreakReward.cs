/*
 * Lists killstreak rewards; None is 0 and is the default value.
 */
namespace Quadania
{
    public enum KillstreakReward : int
    {
        None,

        Nuke,

        Minigun
    }
}
