using System;
using UnityEngine;
using Telnovik.AssetBundles;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityTypeId(EntityType.Attachment, 12)]
	[CreateAssetMenu(fileName = "StickerAttachmentInfo", menuName = "CombatMaster/GDI/StickerAttachmentInfo")]
	public class StickerAttachmentInfo : TypeInfo
	{
	}
}
