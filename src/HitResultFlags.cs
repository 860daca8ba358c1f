/*
 * Hit outcome flags where each named value is one distinct bit, so several combine with |, and
 * Nothing (0) means no bit is set.
 */
using System;
using Il2CppDummyDll;

[Flags]
[Token(Token = "0x2000059")]
public enum HitResultFlags
{
	[Token(Token = "0x400042B")]
	Nothing,
	[Token(Token = "0x400042C")]
	ArmorDamage = 1,
	[Token(Token = "0x400042D")]
	ArmorDestroy = 2,
	[Token(Token = "0x400042E")]
	PlayerDowned = 4,
	[Token(Token = "0x400042F")]
	IsWallThrough = 8,
	[Token(Token = "0x4000430")]
	IsVictimDead = 0x10
}
