using System;
using UnityEngine;

namespace CombatMaster.GDI {
	[Serializable]
	[EntityInfo(EntityType.Attachment, 9)]
	[CreateAssetMenu(fileName = "LaserAttachmentInfo", menuName = "CombatMaster/GDI/LaserAttachmentInfo")]
	public class LaserAttachmentInfo : AttachmentInfo
	{
		public LaserAttachmentInfo()
		{
		}
	}
}
