/*
 * Asset describing a resource: a rarity plus references to an icon, artwork and prefab. The two
 * sprite properties resolve their references through the inherited GetAssetOrDefault on each read.
 */
using System;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Category.Resource)]
	[CreateAssetMenu(fileName = "ResourceInfo", menuName = "CombatMaster/GDI/ResourceInfo", order = 0)]
	public class ResourceInfo : TypeInfo
	{
		public ItemRarity Rarity;

		[SerializeField, AssetType(typeof(Sprite))]
		private AssetRef _spriteIcon;
		public Sprite Icon => GetAssetOrDefault(_spriteIcon);

		[SerializeField, AssetType(typeof(Sprite))]
		private AssetRef _artwork;
		public Sprite Artwork => GetAssetOrDefault(_artwork);

		[SerializeField, AssetType(typeof(GameObject))]
		private AssetRef _prefab;
		/// <summary>
		/// Returned as the raw reference, unlike the two sprite properties.
		/// </summary>
		public AssetRef Prefab => _prefab;
	}
}
