/*
 * Holds the loot rewards for three leagues as an asset built in the Unity editor, each league
 * split into six rank tiers from top 100 down to first place.
 */
using System;
using System.Collections.Generic;
using CombatMaster.GDI.Loot;
using UnityEngine;

namespace CombatMaster.GDI;

/// <summary>
/// The asset menu entry lets instances be created in the editor; the private lists are filled in
/// the Inspector because they are serialized.
/// </summary>
[Serializable]
[CreateAssetMenu(fileName = "LeaderboardsInfo", menuName = "CombatMaster/GDI/LeaderboardsInfo")]
public class LeaderboardsInfo : GdiScriptable
{
	/// <summary>
	/// Header only groups the following fields in the Inspector and does not change serialization.
	/// </summary>
	[Header("Premier League")]
	[SerializeField]
	private List<LootItem> _premierTop100Rewards;

	[SerializeField]
	private List<LootItem> _premierTop10Rewards;

	[SerializeField]
	private List<LootItem> _premierTop5Rewards;

	[SerializeField]
	private List<LootItem> _premierTop3Rewards;

	[SerializeField]
	private List<LootItem> _premierTop2Rewards;

	[SerializeField]
	private List<LootItem> _premierTop1Rewards;

	[Header("Masters League")]
	[SerializeField]
	private List<LootItem> _mastersTop100Rewards;

	[SerializeField]
	private List<LootItem> _mastersTop10Rewards;

	[SerializeField]
	private List<LootItem> _mastersTop5Rewards;

	[SerializeField]
	private List<LootItem> _mastersTop3Rewards;

	[SerializeField]
	private List<LootItem> _mastersTop2Rewards;

	[SerializeField]
	private List<LootItem> _mastersTop1Rewards;

	/// <summary>
	/// Uses the same six tiers as the other two leagues.
	/// </summary>
	[Header("Hardcore League")]
	[SerializeField]
	private List<LootItem> _hardcoreTop100Rewards;

	[SerializeField]
	private List<LootItem> _hardcoreTop10Rewards;

	[SerializeField]
	private List<LootItem> _hardcoreTop5Rewards;

	[SerializeField]
	private List<LootItem> _hardcoreTop3Rewards;

	[SerializeField]
	private List<LootItem> _hardcoreTop2Rewards;

	[SerializeField]
	private List<LootItem> _hardcoreTop1Rewards;

	/// <summary>
	/// Field values come from Unity's deserialization of the asset, not from this constructor.
	/// </summary>
	public LeaderboardsInfo()
	{
	}
}
