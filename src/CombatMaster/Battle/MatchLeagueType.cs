/*
 * League tiers from Bronze to Master, with None as the zero default.
 */
namespace CombatMaster.Battle
{
    public enum MatchLeagueType
    {
        None,
        Bronze,
        Silver,
        Gold,
        Master
    }
}
