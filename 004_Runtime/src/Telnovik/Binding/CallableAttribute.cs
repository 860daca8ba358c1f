using System;

namespace Telnovik.Binding
{
    /// <summary>Marks a view model's method of no or one argument as one a binder (a button) may call.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CallableAttribute : Attribute
    {
    }
}
