/*
 * Attribute that tags a bindable property or method with a group name string.
 */
using System;

namespace Telnovik.Binding
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class BindableGroupAttribute : Attribute
    {
        public BindableGroupAttribute(string group) => Group = group;

        public string Group { get; }
    }
}
