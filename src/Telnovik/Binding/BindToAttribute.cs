/*
 * Class attribute naming the value type a binder accepts, in the way ActiveBinder is marked with
 * bool.
 */
using System;

namespace Telnovik.Binding
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BindToAttribute : Attribute
    {
        public BindToAttribute(Type type) => Type = type;

        public Type Type { get; }
    }
}
