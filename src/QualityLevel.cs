/*
 * Four ordered quality steps with values 0 to 3 in declared order, so Low is the default value.
 */
using Il2CppDummyDll;

[Token(Token = "0x200003B")]
public enum QualityLevel
{
	[Token(Token = "0x4000120")]
	Low,
	[Token(Token = "0x4000121")]
	Mid,
	[Token(Token = "0x4000122")]
	High,
	[Token(Token = "0x4000123")]
	Ultra
}
