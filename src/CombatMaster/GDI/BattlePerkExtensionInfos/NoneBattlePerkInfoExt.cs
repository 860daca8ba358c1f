/*
 * Perk extension for the None case, adding no data or overrides and keeping the base's empty
 * OnValidate.
 */
using Il2CppDummyDll;

namespace CombatMaster.GDI.BattlePerkExtensionInfos;

[Token(Token = "0x2000123")]
public class NoneBattlePerkInfoExt : BattlePerksInfoExt
{
	[Token(Token = "0x6000D82")]
	[Address(RVA = "0x573460", Offset = "0x572860", VA = "0x180573460")]
	public NoneBattlePerkInfoExt()
		: base()
	{
	}
}
