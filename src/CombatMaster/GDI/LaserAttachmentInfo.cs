/*
 * Laser attachment data, tagged with the Laser attachment slot and creatable from the asset menu;
 * its constructor does nothing.
 */
using System;
using UnityEngine;

namespace CombatMaster.GDI {
	[Serializable]
	[EntityType(EntityType.Attachment, (byte)AttachmentSlot.Laser)]
	[CreateAssetMenu(fileName = "LaserAttachmentInfo", menuName = "CombatMaster/GDI/LaserAttachmentInfo")]
	public class LaserAttachmentInfo : AttachmentInfo
	{
		public LaserAttachmentInfo()
		{
		}
	}
}
