/*
 * Data asset for a character emblem, creatable from the editor's asset menu, holding its unlock
 * level, rarity, flags and sprite-sheet animation settings.
 */
using System;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[CreateAssetMenu(fileName = "EmblemInfo", menuName = "CombatMaster/GDI/EmblemInfo")]
	[EntityType(EntityType.Category.Character, Index = 0)]
	public class EmblemInfo : TypeInfo
	{
		/// <summary>
		/// Stored as a byte, so values range 0 to 255.
		/// </summary>
		public byte LevelLock;

		public ItemRarity Rarity;

		public bool IsSecret;

		public bool IsPremium;

		public bool IgnoreRandom;

		[Header("View")]
		public float SpriteAnimationSpeed;

		/// <summary>
		/// SerializeField keeps this private array in Unity's saved asset data and inspector.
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

		private void OnEnable()
		{
		}
	}
}
