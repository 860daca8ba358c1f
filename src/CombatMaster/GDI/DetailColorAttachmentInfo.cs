/*
 * Describes a detail-color attachment as an asset created from the editor Create menu, tagged as
 * an attachment in the detail-color slot, and holding its rarity, unlock type, color and a sprite
 * overlay reference.
 */
using System;
using Telnovik.AssetBundles;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.DetailColor)]
	[CreateAssetMenu(fileName = "DetailColorAttachmentInfo", menuName = "CombatMaster/GDI/DetailColorAttachmentInfo")]
	public class DetailColorAttachmentInfo : TypeInfo
	{
		public PaintFinish DetailColorType => default(PaintFinish);

		public Sprite Overlay => null;

		/// <summary>
		/// The attribute restricts this serialized asset reference to Sprite assets.
		/// </summary>
		[Telnovik.AssetBundles.AssetType(typeof(Sprite))]
		[SerializeField]
		private AssetRef _spriteOverlay;

		public ItemRarity Rarity;
		public WeaponInfo.DetailColorChallengeData.DetailColorUnlockType UnlockType;
		/// <summary>
		/// A compile-time constant for the None unlock type, usable where a constant is required,
		/// such as switch cases or default parameter values.
		/// </summary>
		public const WeaponInfo.DetailColorChallengeData.DetailColorUnlockType NoneDetailColorUnlockType = WeaponInfo.DetailColorChallengeData.DetailColorUnlockType.None;

		public Color Color;
	}
}
