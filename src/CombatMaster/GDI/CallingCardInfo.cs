/*
 * Holds the data for one calling card asset created from the editor menu: level lock, rarity,
 * secret and premium flags, and sprite animation speed, with the sprite sheet kept as asset
 * references.
 */
using System;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Category.Character, Version = 1)]
	[CreateAssetMenu(fileName = "CallingCardInfo", menuName = "CombatMaster/GDI/CallingCardInfo")]
	public class CallingCardInfo : TypeInfo
	{
		public byte LevelLock;

		public ItemRarity Rarity;

		public bool IsSecret;

		public bool IsPremium;

		[Header("View")]
		public float SpriteAnimationSpeed;

		/// <summary>
		/// SerializeField lets Unity save this private array in the asset.
		/// </summary>
		[SerializeField]
		private AssetRef[] _spriteSheetAssetRef;

		private Sprite[] _cacheSprites;

		public Sprite[] SpriteSheet
		{
			get
			{
				return null;
			}
		}

		public CallingCardInfo()
		{
		}

		private void OnEnable()
		{
		}
	}
}
