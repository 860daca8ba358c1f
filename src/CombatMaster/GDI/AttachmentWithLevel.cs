/*
 * Serializable pair of an attachment entity type and the level it requires, editable in the Unity
 * inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.GDI
{
	[Serializable]
	public struct AttachmentWithLevel
	{
		public static readonly AttachmentWithLevel None;

		/// <summary>
		/// Range only constrains inspector input; code can still assign 0 or values above 99.
		/// </summary>
		[Range(1f, 99f)]
		public ushort RequiredLevel;

		[FormerlySerializedAs("Attachment")]
		[EntityTypeFilter(EntityType.Category.Attachment)]
		public EntityType Id;
	}
}
