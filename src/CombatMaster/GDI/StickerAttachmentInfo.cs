/*
 * Editor-creatable data asset tagged for the sticker slot; it derives from TypeInfo rather than
 * AttachmentInfo and adds no fields.
 */
using System;
using UnityEngine;
using Telnovik.AssetBundles;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Attachment, (byte)AttachmentSlot.Sticker)]
	[CreateAssetMenu(fileName = "StickerAttachmentInfo", menuName = "CombatMaster/GDI/StickerAttachmentInfo")]
	public class StickerAttachmentInfo : TypeInfo
	{
	}
}
