/*
 * Defines a stock-slot attachment asset, created from the editor menu, holding a serialized
 * GameObject UI prefab reference and a grip flag.
 */
using System;
using UnityEngine;
using Telnovik.AssetBundles;

namespace CombatMaster.GDI
{
	[Serializable]
	[CreateAssetMenu(fileName = "StockAttachmentInfo", menuName = "CombatMaster/GDI/StockAttachmentInfo")]
	[EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Stock)]
	public class StockAttachmentInfo : AttachmentInfo
	{
		[SerializeField]
		[AssetType(typeof(GameObject))]
		private AssetRef _uiPrefab;

		public AssetRef UiPrefab => _uiPrefab;
		/// <summary>
		/// Public, so Unity serializes it directly; false unless set.
		/// </summary>
		public bool IsGripIncluded = false;
	}
}
