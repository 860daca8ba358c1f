/*
 * Signal subtypes with and without a payload that add no members.
 */
namespace CombatMaster.Battle
{
    public class BattleEvent : Signal
    {
    }

    public class BattleEvent<T> : Signal<T>
    {
    }
}
