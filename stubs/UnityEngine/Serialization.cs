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
    /// <summary>A list taken from a shared pool and given back when done.</summary>
    public static class ListPool<T>
    {
        public static System.Collections.Generic.List<T> Get() => new();
        public static void Release(System.Collections.Generic.List<T> toRelease) => toRelease.Clear();
    }
}
