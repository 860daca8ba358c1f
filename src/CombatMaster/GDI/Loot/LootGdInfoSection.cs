/*
 * Holds loot settings as a Unity asset: loot entity references and a bundle priority list set in
 * the inspector, plus three info lists that FillInfo fills from InfosOf before calling the base
 * section.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI.Loot;

[Serializable]
[CreateAssetMenu(fileName = "LootGdInfoSection", menuName = "CombatMaster/GDI/Sections/LootGdInfoSection")]
public class LootGdInfoSection : GdInfoSection
{
	/// <summary>
	/// Set in the inspector and saved with the asset, unlike the three lists below.
	/// </summary>
	[SerializeField]
	private List<ShopBundleLootInfo> _shopBundlesPriority;

	/// <summary>
	/// Not serialized and has no initializer, so it is null until FillInfo assigns it; the next two
	/// lists behave the same way.
	/// </summary>
	private List<ShopLootInfo> _shopLootInfos;

	private List<ShopBundleLootInfo> _shopBundleLootInfos;

	private List<BattlePassInfo> _battlePassInfos;

	[EntityTypeFilter(EntityType.Category.Loot, 3)]
	public EntityType CurrentBattlePass;

	[EntityTypeFilter(EntityType.Category.Loot, 4)]
	public EntityType ProfileXpTokensShopLootId;

	[EntityTypeFilter(EntityType.Category.Loot, 4)]
	public EntityType WeaponsXpTokensShopLootId;

	[EntityTypeFilter(EntityType.Category.Loot, 4)]
	public EntityType BattlePassXpTokensShopLootId;

	/// <summary>
	/// All three lists are assigned before base.FillInfo runs, so they are already set when the
	/// base code runs.
	/// </summary>
	public override void FillInfo(GDInfoRuntime runtime)
	{
		ShopLootInfos = InfosOf<ShopLootInfo>();
		ShopBundleLootInfos = InfosOf<ShopBundleLootInfo>();
		BattlePassInfos = InfosOf<BattlePassInfo>();
		base.FillInfo(runtime);
	}

	/// <summary>
	/// Only this class can replace the list, and FillInfo does so.
	/// </summary>
	public List<ShopLootInfo> ShopLootInfos
	{
		get
		{
			return _shopLootInfos;
		}
		private set
		{
			_shopLootInfos = value;
		}
	}

	public List<ShopBundleLootInfo> ShopBundleLootInfos
	{
		get
		{
			return _shopBundleLootInfos;
		}
		private set
		{
			_shopBundleLootInfos = value;
		}
	}

	public List<BattlePassInfo> BattlePassInfos
	{
		get
		{
			return _battlePassInfos;
		}
		private set
		{
			_battlePassInfos = value;
		}
	}
}
