/*
 * Defines one value, None, also the default.
 */
namespace CombatMaster.View.UI.Gameplay
{
    public enum GameModeDataReplicaPropId
    {
        None
    }
}
