/*
 * Lists a Best choice and three named regions.
 */
namespace CombatMaster.View.UI
{
    public enum SpawnRegion
    {
        Best,
        America,
        Europe,
        Asia
    }
}
