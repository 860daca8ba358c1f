/*
 * Abstract base for per-perk extension data; its virtual OnValidate is empty, so subclasses
 * override it only when needed.
 */
using Il2CppDummyDll;

namespace CombatMaster.GDI.BattlePerkExtensionInfos;

[Token(Token = "0x2000121")]
public abstract class BattlePerksInfoExt
{
	[Token(Token = "0x6000D7F")]
	[Address(RVA = "0x5673D0", Offset = "0x5667D0", VA = "0x1805673D0", Slot = "4")]
	public virtual void OnValidate()
	{
	}
}
