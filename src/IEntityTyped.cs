/*
 * A contract for objects that expose a readable and writable EntityType.
 */
using CombatMaster.GDI;
using Il2CppDummyDll;

[Token(Token = "0x200010A")]
public interface IEntityTyped
{
	[Token(Token = "0x170000F0")]
	EntityType EntityType
	{
		[Token(Token = "0x6000C6A")]
		get;
		[Token(Token = "0x6000C6B")]
		set;
	}
}
