/*
 * Names camouflage patterns, numbered 0 (SprayPaint) to 14 (Untitled) by their order here, with
 * ComingSoon set apart at 255.
 */
using Il2CppDummyDll;

[Token(Token = "0x200001A")]
public enum CamoType
{
	[Token(Token = "0x400020B")]
	SprayPaint,
	[Token(Token = "0x400020C")]
	Stripes,
	[Token(Token = "0x400020D")]
	Maze,
	[Token(Token = "0x400020E")]
	Woodland,
	[Token(Token = "0x400020F")]
	Digital,
	[Token(Token = "0x4000210")]
	Dragon,
	[Token(Token = "0x4000211")]
	Primal,
	[Token(Token = "0x4000212")]
	Topo,
	[Token(Token = "0x4000213")]
	SnakeSkin,
	[Token(Token = "0x4000214")]
	Masters,
	[Token(Token = "0x4000215")]
	Fade,
	[Token(Token = "0x4000216")]
	Flames,
	[Token(Token = "0x4000217")]
	Splinter,
	[Token(Token = "0x4000218")]
	Monolith,
	[Token(Token = "0x4000219")]
	Untitled,
	/// <summary>
	/// ComingSoon is pinned to 255 rather than 15, so members appended after Untitled take 15
	/// onward and leave its value unchanged.
	/// </summary>
	[Token(Token = "0x400021A")]
	ComingSoon = 255
}
