/*
 * Marks properties or methods as bindable, as the windows' Collection properties are.
 */
using System;

namespace Telnovik.Binding
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class BindableAttribute : Attribute
    {
    }
}
