/*
 * Defines one value, Normal, which is also the zero default.
 */
namespace CombatMaster.View.Lobby
{
    public enum PreviewTheme
    {
        Normal
    }
}
