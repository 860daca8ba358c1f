using System;
using UnityEngine;

namespace CombatMaster.GDI
{
	/// <summary>
	///   <para>
	///     Type for Attachments that modify stats, specifically used in PerkAttachment,
	///     where the attached Attachments can have unique functionality.</para>
	/// </summary>
	[Serializable]
	[CreateAssetMenu(fileName = "PerkAttachmentInfo", menuName = "CombatMaster/GDI/PerkAttachmentInfo")]
	[EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Perk)]
	public class PerkAttachmentInfo : TypeInfo
	{
		public PerkAttachmentInfo()
		{
		}
	}
}
