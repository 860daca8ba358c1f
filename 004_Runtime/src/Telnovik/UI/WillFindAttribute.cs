using System;

namespace Telnovik.UI
{
    /// <summary>Tells the inspector a reference left empty is found at run time, and how ("Will Find In Parents").</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class WillFindAttribute : Attribute
    {
        public WillFindAttribute(string hint) => Hint = hint;

        public string Hint { get; }
    }
}
