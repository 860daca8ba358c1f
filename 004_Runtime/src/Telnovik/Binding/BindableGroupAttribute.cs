using System;

namespace Telnovik.Binding
{
    /// <summary>Puts a bindable in a named group ("Audio", "UI", "Gamepad" on the settings pages).</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class BindableGroupAttribute : Attribute
    {
        public BindableGroupAttribute(string group) => Group = group;

        public string Group { get; }
    }
}
