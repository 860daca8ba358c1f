// Stand-in for Il2CppDummyDll (the attributes an il2cpp dumper writes on the types it recovers): metadata only.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All)]
    public class TokenAttribute : Attribute
    {
        public string Token;
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class AddressAttribute : Attribute
    {
        public string RVA;
        public string Offset;
        public string VA;
        public string Slot;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset;
    }
}
