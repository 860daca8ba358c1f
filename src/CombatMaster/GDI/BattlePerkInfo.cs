/*
 * Defines an editor-creatable asset describing a battle perk: the killstreak reward it grants, its
 * rarity and level lock, the game modes and highlight it applies to, the killstreak needed to
 * activate it, icon and artwork asset references, and an extension object for extra settings.
 */
using System;
using Telnovik.AssetBundles;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Category.Perks)]
	[CreateAssetMenu(fileName = "BattlePerkInfo", menuName = "CombatMaster/GDI/BattlePerkInfo")]
	public class BattlePerkInfo : TypeInfo
	{
		public KillstreakReward PerkType;

		[Header("Meta")]
		public ItemRarity Rarity;

		public bool IsComingSoon;

		public byte LevelLock;

		[Space(10f)]
		public Quadania.GameMode ApplicableGameModes;

		public BattleHighlight ApplicableHighlight;

		public int KillStreakForActivate;

		[SerializeField]
		[AssetType(typeof(Sprite))]
		[Header("View")]
		private AssetRef _spriteIcon;

		[AssetType(typeof(Sprite))]
		[SerializeField]
		private AssetRef _artwork;

		/// <summary>
		/// SerializeReference lets this field hold any subclass of BattlePerksInfoExt, stored with
		/// its concrete type, rather than only the base type.
		/// </summary>
		[Header("Settings")]
		[SerializeReference]
		public CombatMaster.GDI.BattlePerkExtensionInfos.BattlePerksInfoExt BattlePerksInfoExt;

		public Sprite Icon
		{
			get
			{
				return null;
			}
		}

		public Sprite Artwork
		{
			get
			{
				return null;
			}
		}

		public BattlePerkInfo()
		{
		}
	}
}
