/*
 * Immutable pair of a name and a float; the constructor stores both arguments unchanged.
 */
namespace CombatMaster.Battle
{
    public readonly struct StatValue
    {
        public readonly string Name;
        public readonly float Value;

        public StatValue(string name, float value)
        {
            Name = name;
            Value = value;
        }
    }
}
