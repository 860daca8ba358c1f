using System;
using UnityEngine;

namespace CombatMaster.GDI {
	[Serializable]
	[EntityInfo(EntityType.Attachment, 5)]
	[CreateAssetMenu(fileName = "GripAttachmentInfo", menuName = "CombatMaster/GDI/GripAttachmentInfo")]
	public class GripAttachmentInfo : AttachmentInfo
	{
		public GripAttachmentInfo()
		{
		}
	}
}
