/*
 * Three slash directions; Horizontal is the zero default.
 */
namespace CombatMaster.GDI
{
    public enum SlashDirection
    {
        Horizontal,
        Vertical,
        Diagonal
    }
}
