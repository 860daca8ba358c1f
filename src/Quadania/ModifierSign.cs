/*
 * Lists modifier signs; None is 0 and is the default value.
 */
namespace Quadania
{
    public enum ModifierSign : int
    {
        None,

        Positive,

        Negative
    }
}
