/*
 * Grip attachment data, tagged with the Grip attachment slot and creatable from the asset menu;
 * its constructor does nothing.
 */
using System;
using UnityEngine;

namespace CombatMaster.GDI {
	[Serializable]
	[EntityType(EntityType.Attachment, (byte)AttachmentSlot.Grip)]
	[CreateAssetMenu(fileName = "GripAttachmentInfo", menuName = "CombatMaster/GDI/GripAttachmentInfo")]
	public class GripAttachmentInfo : AttachmentInfo
	{
		public GripAttachmentInfo()
		{
		}
	}
}
