/*
 * Editor-creatable data asset tagged for the scope rail attachment slot; it extends the base
 * attachment data with one UI prefab reference.
 */
using System;
using UnityEngine;
using Telnovik.AssetBundles;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Attachment, (byte)AttachmentSlot.ScopeRail)]
	[CreateAssetMenu(fileName = "ScopeRailAttachmentInfo", menuName = "CombatMaster/GDI/ScopeRailAttachmentInfo")]
	public class ScopeRailAttachmentInfo : AttachmentInfo
	{
		/// <summary>
		/// The AssetType attribute restricts this reference to GameObject assets.
		/// </summary>
		[SerializeField]
		[AssetType(typeof(GameObject))]
		private AssetRef _uiPrefab;

		public AssetRef UiPrefab => _uiPrefab;
	}
}
