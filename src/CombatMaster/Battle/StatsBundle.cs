/*
 * Groups three StatValue fields and two string StatLists; all are readonly, so they can be set
 * only during construction.
 */
namespace CombatMaster.Battle
{
    public class StatsBundle
    {
        public readonly StatValue Primary;
        public readonly StatValue Secondary;
        public readonly StatValue Tertiary;
        public readonly StatList<string> PrimaryTags;
        public readonly StatList<string> SecondaryTags;
    }
}
