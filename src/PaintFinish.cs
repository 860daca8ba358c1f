/*
 * Five paint finishes numbered 0 (Gloss) to 4 (Chrome), so Gloss is the default value.
 */
using Il2CppDummyDll;

[Token(Token = "0x200001C")]
public enum PaintFinish
{
	[Token(Token = "0x400022D")]
	Gloss,
	[Token(Token = "0x400022E")]
	Metallic,
	[Token(Token = "0x400022F")]
	Matte,
	[Token(Token = "0x4000230")]
	Candy,
	[Token(Token = "0x4000231")]
	Chrome
}
