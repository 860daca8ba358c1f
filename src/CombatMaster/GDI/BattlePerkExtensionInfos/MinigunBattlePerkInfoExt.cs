/*
 * Minigun perk extension that adds no fields or overrides, so it keeps the base's empty
 * OnValidate.
 */
using Il2CppDummyDll;

namespace CombatMaster.GDI.BattlePerkExtensionInfos;

[Token(Token = "0x2000122")]
public class MinigunBattlePerkInfoExt : BattlePerksInfoExt
{
	[Token(Token = "0x6000D81")]
	[Address(RVA = "0x573460", Offset = "0x572860", VA = "0x180573460")]
	public MinigunBattlePerkInfoExt()
		: base()
	{
	}
}
