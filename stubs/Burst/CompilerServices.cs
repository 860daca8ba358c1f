// Stand-in for Unity.Burst.CompilerServices (Unity's Burst compiler package, not rebuilt). The game only imports
// the namespace and uses none of its members; a compiled namespace exists only with a type in it, so it holds
// Burst's Hint class, empty.
namespace Unity.Burst.CompilerServices
{
    /// <summary>
    /// Hint is empty here, unlike Burst's, which offers Likely, Unlikely and Assume.
    /// </summary>
    public static class Hint { }
}
