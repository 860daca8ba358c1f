/*
 * Weapon category bit flags, one bit per category, that combine with |. No member is 0, so a
 * default value matches no named category.
 */
using System;
using Il2CppDummyDll;

[Flags]
[Token(Token = "0x20000AB")]
public enum WeaponCategoryFlags
{
	[Token(Token = "0x4000627")]
	AssaultRifles = 1,
	/// <summary>
	/// SMG has no explicit value, so it takes the previous value plus one, 2, which is still a
	/// single bit.
	/// </summary>
	[Token(Token = "0x4000628")]
	SMG,
	[Token(Token = "0x4000629")]
	Shotgun = 4,
	[Token(Token = "0x400062A")]
	SniperRifles = 8,
	[Token(Token = "0x400062B")]
	Pistol = 0x10,
	[Token(Token = "0x400062C")]
	Melee = 0x20,
	[Token(Token = "0x400062D")]
	PrimarySpecial = 0x40,
	[Token(Token = "0x400062E")]
	SecondarySpecial = 0x80,
	[Token(Token = "0x400062F")]
	Lethal = 0x100
}
