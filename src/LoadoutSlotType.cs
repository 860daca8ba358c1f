/*
 * Three loadout slot kinds numbered 0 to 2 in declaration order.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000097")]
public enum LoadoutSlotType
{
	[Token(Token = "0x40005D0")]
	BattleSupport,
	[Token(Token = "0x40005D1")]
	Operator,
	[Token(Token = "0x40005D2")]
	Weapon
}
