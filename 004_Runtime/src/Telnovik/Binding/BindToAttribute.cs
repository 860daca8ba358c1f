using System;

namespace Telnovik.Binding
{
    /// <summary>The type of value a binder takes from the member it is bound to.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BindToAttribute : Attribute
    {
        public BindToAttribute(Type type) => Type = type;

        public Type Type { get; }
    }
}
