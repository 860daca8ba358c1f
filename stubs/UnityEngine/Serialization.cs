// Stand-in for UnityEngine.Serialization and UnityEngine.Pool (Unity's engine, not rebuilt).
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) => this.oldName = oldName;
        public string oldName { get; }
    }
}

namespace UnityEngine.Pool
{
}
