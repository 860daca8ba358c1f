using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
	/// <summary>
	///   <para>
	///    Attachment to the main (first slot only) slot of a gun that affects number
	///    of stats, such as recoil and hipfire spread.</para>
	/// </summary>
	[Serializable]
	[EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Muzzle)]
	[CreateAssetMenu(fileName = "MuzzleAttachmentInfo", menuName = "CombatMaster/GDI/MuzzleAttachmentInfo")]
	public class MuzzleAttachmentInfo : AttachmentInfo
	{
		/// <summary>
		///   <para>
		///    If "True" the attached barrel will suppress muzzle flash and make a silencer sound when firing.</para>
		/// </summary>
		public bool IsSilencer;

		/// <summary>
		/// Unity creates these assets itself, so defaults come from field initialisers, not
		/// constructor arguments.
		/// </summary>
		public MuzzleAttachmentInfo()
		{
		}

		public override IEnumerable<ModificationStatsInfo> GetModificationStats()
		{
			return null;
		}
	}
}
