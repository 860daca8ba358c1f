/*
 * Item category filter; All is the zero default, then Primary, Secondary, Melee and Lethal.
 */
namespace CombatMaster.GDI
{
    public enum AllItemCategory
    {
        All,
        Primary,
        Secondary,
        Melee,
        Lethal
    }
}
