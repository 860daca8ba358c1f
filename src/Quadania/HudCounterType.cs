/*
 * Lists six HUD counter kinds, numbered 0 to 5 in declaration order.
 */
namespace Quadania
{
    public enum HudCounterType : int
    {
        Time,

        KillCounter,

        XpCounter,

        Emblem,

        KillStreak,
        KillPerDeath
    }
}
