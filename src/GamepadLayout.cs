/*
 * Gamepad button layout choice; Auto is first, so it is the value a new, unset field holds.
 */
using Il2CppDummyDll;

[Token(Token = "0x200003D")]
public enum GamepadLayout
{
	[Token(Token = "0x400012A")]
	Auto,
	[Token(Token = "0x400012B")]
	Ps,
	[Token(Token = "0x400012C")]
	XBox
}
