/*
 * Quick play modes whose values equal the matching Quadania.GameMode members, so casts between the
 * two enums keep the mode.
 */
namespace CombatMaster.View.UI.Windows
{
    public enum QuickPlayGameMode
    {
        TeamDeathMatch = Quadania.GameMode.TeamDeathMatch,
        DeathMatch = Quadania.GameMode.DeathMatch,
        ArmsRace = Quadania.GameMode.ArmsRace,
        SearchAndDestroy = Quadania.GameMode.SearchAndDestroy
    }
}
