/*
 * Nuke perk extension that adds two public fields, an explosion delay and a tablet entity id, and
 * does not override OnValidate.
 */
using Il2CppDummyDll;

namespace CombatMaster.GDI.BattlePerkExtensionInfos;

[Token(Token = "0x2000124")]
public class NukeBattlePerkInfoExt : BattlePerksInfoExt
{
	[Token(Token = "0x400087A")]
	[FieldOffset(Offset = "0x10")]
	public float TimeToExplosion;

	/// <summary>
	/// The filter attribute names the Weapon entity category with the Other weapon subcategory,
	/// cast to a byte.
	/// </summary>
	[Token(Token = "0x400087B")]
	[FieldOffset(Offset = "0x14")]
	[EntityTypeFilter(EntityType.Category.Weapon, (byte)WeaponCategory.Other)]
	public EntityType NukeTabletId;

	[Token(Token = "0x6000D83")]
	[Address(RVA = "0x573460", Offset = "0x572860", VA = "0x180573460")]
	public NukeBattlePerkInfoExt()
		: base()
	{
	}
}
