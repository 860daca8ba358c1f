/*
 * Defines three values, None, Category and Challenge, numbered from zero.
 */
namespace CombatMaster.View.UI
{
    public enum DetailColorFlag
    {
        None,
        Category,
        Challenge
    }
}
