/*
 * Three character data kinds numbered 0 to 2 in declaration order.
 */
using Il2CppDummyDll;

[Token(Token = "0x200008D")]
public enum CharacterDataType
{
	[Token(Token = "0x400055B")]
	Operator,
	[Token(Token = "0x400055C")]
	AIBrain,
	[Token(Token = "0x400055D")]
	Fraction
}
