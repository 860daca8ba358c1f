// Stand-in for Unity.Burst (Unity's Burst compiler package, not rebuilt): only the attribute the game uses.
// Nothing is Burst-compiled on .NET, so a [BurstDiscard] method simply runs.
using System;

namespace Unity.Burst
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class BurstDiscardAttribute : Attribute { }
}
