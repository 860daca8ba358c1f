using System;
using Telnovik.AssetBundles;
using Telnovik.Utils;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[TypeAttribute(EntityType.Category.Attachment, 14)]
	[CreateAssetMenu(fileName = "DetailColorAttachmentInfo", menuName = "CombatMaster/GDI/DetailColorAttachmentInfo")]
	public class DetailColorAttachmentInfo : TypeInfo
	{
		public DetailColorType DetailColorType => default(DetailColorType);

		public Sprite Overlay => null;

		[Telnovik.AssetBundles.AssetType(typeof(Sprite))]
		[SerializeField]
		private AssetRef _spriteOverlay;

		public Rarity Rarity;

		public Color Color;
	}
}
