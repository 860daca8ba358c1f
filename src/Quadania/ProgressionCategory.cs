/*
 * Lists three progression categories, numbered 0 to 2 in declaration order.
 */
namespace Quadania
{
    public enum ProgressionCategory : int
    {
        Profile,

        Weapon,

        BattlePass
    }
}
