/*
 * Kinds of reward item numbered 0 to 6 in declaration order. None is 0, so an unset field reads as
 * None.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000132")]
public enum RewardItemType
{
	[Token(Token = "0x40008B3")]
	None,
	[Token(Token = "0x40008B4")]
	Resource,
	[Token(Token = "0x40008B5")]
	Operator,
	[Token(Token = "0x40008B6")]
	Emblem,
	[Token(Token = "0x40008B7")]
	CallingCard,
	[Token(Token = "0x40008B8")]
	WeaponBlueprint,
	[Token(Token = "0x40008B9")]
	Wristband
}
