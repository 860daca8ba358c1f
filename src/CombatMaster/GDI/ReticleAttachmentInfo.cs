/*
 * Data asset describing a reticle attachment: its rarity, sprite and texture references, and a
 * required kill count.
 */
using System;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Attachment, (byte)AttachmentSlot.Reticle)]
	[CreateAssetMenu(fileName = "ReticleAttachmentInfo", menuName = "CombatMaster/GDI/ReticleAttachmentInfo")]
	public class ReticleAttachmentInfo : TypeInfo
	{
		public ItemRarity Rarity;

		[SerializeField]
		[AssetType(typeof(Sprite))]
		private AssetRef _categoryScopeIcon;

		[AssetType(typeof(Texture2D))]
		[SerializeField]
		private AssetRef _texture;

		public uint RequiredKills;

		/// <summary>
		/// Private without SerializeField, so Unity saves neither this nor _icon with the asset;
		/// both hold runtime values only.
		/// </summary>
		private AssetRef _lastTextureRefValue;

		private Sprite _icon;
	}
}
