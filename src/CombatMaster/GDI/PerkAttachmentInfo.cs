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
	[EntityInfo(EntityType.Category.Attachment, 10)]
	public class PerkAttachmentInfo : TypeInfo
	{
		public PerkAttachmentInfo()
		{
		}
	}
}
