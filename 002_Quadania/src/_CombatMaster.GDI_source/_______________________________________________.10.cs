using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200013C")]
public class EntityTypeFilterAttribute : PropertyAttribute
{
	[Token(Token = "0x40008D8")]
	[FieldOffset(Offset = "0x10")]
	public SelectableEntityType[] allowedTypes;
}
