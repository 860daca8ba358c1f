/*
 * Unity asset that gathers serialized settings objects and section objects, editable in the
 * inspector, into one ScriptableObject, and holds a static slot through which code can reach one
 * shared instance.
 */
using System;
using System.Collections.Generic;
using CombatMaster.GDI.Actors;
using CombatMaster.GDI.Loot;
using Telnovik.AssetBundles;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI
{
	/// <summary>
	/// Lets a new instance be created from the editor's Create menu under this path, named GDInfo
	/// by default.
	/// </summary>
	[CreateAssetMenu(fileName = "GDInfo", menuName = "CombatMaster/GDI/GDInfo")]
	public class GDInfo : ScriptableObject, IDynamicSource
	{
		[SerializeField, ReadOnly, Space(10f)]
		internal ushort _version;
		/// <summary>
		/// Fields are internal so code in the same assembly reads them directly, while
		/// SerializeField keeps them saved in the asset.
		/// </summary>
		[SerializeField, Space(10f)]
		internal ProfileFreshData _profileFreshData;
		[SerializeField]
		internal BattleInfo _battleInfo;
		[SerializeField]
		internal LevelsInfo _levelsInfo;
		[SerializeField]
		internal DailyTasksInfo _dailyTasksInfo;
		[SerializeField]
		internal LeaderboardsInfo _leaderboardsInfo;
		[SerializeField]
		internal DeviceVibrationSettings _deviceVibrationSettings;
		[SerializeField]
		internal InputSettingsInfo _inputSettingsInfo;
		[SerializeField]
		internal NickNameGenerator _nickNameGenerator;

		[SerializeField, Header("Info Sections")]
		internal OperatorsGdInfoSection _operators;
		[SerializeField]
		internal WeaponsGdInfoSection _weapons;
		[SerializeField]
		internal LootGdInfoSection _loot;
		[SerializeField]
		internal CharacterGdInfoSection _character;
		[SerializeField]
		internal MatchesGdInfoSection _matches;
		[SerializeField]
		internal MapsGdInfoSection _maps;
		[SerializeField]
		internal ActorsGdInfoSection _actors;
		[SerializeField]
		internal PerksGdInfoSection _perks;
		[SerializeField]
		internal AttachmentsGdInfoSection _attachments;
		[SerializeField]
		internal ResourcesGDInfoSection _resources;

		[Header("Misc")]
		public List<int> ShowRateAppPeriods;

		public List<UnityEngine.Object> CollectAssets()
		{
			return null;
		}

		public class GDInfoRuntime
		{
			/// <summary>
			/// Static, so one reference is shared by every caller; it stays null until something
			/// assigns Source.
			/// </summary>
			private static GDInfo _source; public static GDInfo Source { get => _source; set => _source = value; }
		}
	}
}
