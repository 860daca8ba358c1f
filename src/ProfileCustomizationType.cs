/*
 * Three profile customization kinds numbered 0 to 2 in declaration order.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000048")]
public enum ProfileCustomizationType
{
	[Token(Token = "0x40003D9")]
	Emblem,
	[Token(Token = "0x40003DA")]
	CallingCard,
	[Token(Token = "0x40003DB")]
	Wristband
}
