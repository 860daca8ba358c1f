/*
 * Marks a method that PropertyContext may find and call from a binding path.
 */
using System;

namespace Telnovik.Binding
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CallableAttribute : Attribute
    {
    }
}
