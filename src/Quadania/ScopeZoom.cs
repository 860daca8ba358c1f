/*
 * Lists eight scope zoom steps as ints, from Scope_X1 at 0 to Scope_X8 at 7.
 */
namespace Quadania
{
    public enum ScopeZoom : int
    {
        Scope_X1,

        Scope_X1_5,

        Scope_X2,

        Scope_X2_4,

        Scope_X3,

        Scope_X4,

        Scope_X6,

        Scope_X8
    }
}
