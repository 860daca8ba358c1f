/*
 * Mutable box around one value of type T.
 */
namespace CombatMaster.Battle
{
    public class BattleValue<T>
    {
        public T Value { get; set; }
    }
}
