/*
 * Session visibility: Public is the zero default, and Private is the other value.
 */
namespace CombatMaster.Battle
{
    public enum SessionAccessType
    {
        Public,
        Private
    }
}
