using System;

namespace Telnovik.Binding
{
    /// <summary>
    /// Marks a view model's property, or its method of one argument (a predicate such as <c>IsTabActive(int)</c>),
    /// as a value binders may read; private ones count.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class BindableAttribute : Attribute
    {
    }
}
