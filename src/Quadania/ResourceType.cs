/*
 * Lists resource types; values 0 to 4 run in order, then BattleItems jumps to 15.
 */
namespace Quadania
{
    public enum ResourceType : int
    {
        MoneyHard,

        ExpPoint,

        Cash,

        Bullets,

        XpToken,
        BattleItems = 15
    }
}
