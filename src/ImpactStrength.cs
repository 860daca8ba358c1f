/*
 * Four impact strength levels numbered 0 to 3; None is the default.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000054")]
public enum ImpactStrength
{
	[Token(Token = "0x4000413")]
	None,
	[Token(Token = "0x4000414")]
	Week50,
	[Token(Token = "0x4000415")]
	Mid100,
	[Token(Token = "0x4000416")]
	Strong400
}
