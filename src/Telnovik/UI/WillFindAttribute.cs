/*
 * Attribute for fields only that keeps a hint string exactly as given.
 */
using System;

namespace Telnovik.UI
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class WillFindAttribute : Attribute
    {
        public WillFindAttribute(string hint) => Hint = hint;

        public string Hint { get; }
    }
}
