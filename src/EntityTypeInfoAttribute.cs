/*
 * An attribute holding an entity type's group, id, kind and hidden and deprecated flags. The
 * constructor sets only group.
 */
using System;
using CombatMaster.GDI;
using Il2CppDummyDll;

[Token(Token = "0x2000101")]
public class EntityTypeInfoAttribute : Attribute
{
	[Token(Token = "0x4000800")]
	[FieldOffset(Offset = "0x10")]
	public EntityType.Category group;

	[Token(Token = "0x4000801")]
	[FieldOffset(Offset = "0x11")]
	public byte id;

	[Token(Token = "0x4000802")]
	[FieldOffset(Offset = "0x14")]
	public EntityType.Category kind;

	[Token(Token = "0x4000803")]
	[FieldOffset(Offset = "0x18")]
	public bool isHidden;

	[Token(Token = "0x4000804")]
	[FieldOffset(Offset = "0x19")]
	public bool isDeprecated;

	/// <summary>
	/// The other fields can be set by named arguments and otherwise stay 0 or false.
	/// </summary>
	public EntityTypeInfoAttribute(EntityType.Category group) => this.group = group;
}
