/*
 * Lists attack kinds: Shoot, Melee and Throw take 0 to 2, and Other is set apart at 255.
 */
namespace Quadania
{
    public enum AttackKind : int
    {
        Shoot,

        Melee,

        Throw,

        Other = 255
    }
}
