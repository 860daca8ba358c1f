/*
 * Three split modes numbered 0 to 2, with None as the default.
 */
using Il2CppDummyDll;

[Token(Token = "0x20000B0")]
public enum SplitMode
{
	[Token(Token = "0x400064A")]
	None,
	[Token(Token = "0x400064B")]
	Full,
	[Token(Token = "0x400064C")]
	Separate
}
