/*
 * Each member takes its value from Quadania.GameMode, so a cast between the two enums keeps the
 * same mode.
 */
namespace CombatMaster.View.UI.Windows
{
    public enum CombatZoneGameMode
    {
        CombatMaster = Quadania.GameMode.CombatMaster,
        BattleRoyale = Quadania.GameMode.BattleRoyale,
        DemonSlayer = Quadania.GameMode.DemonSlayer
    }
}
