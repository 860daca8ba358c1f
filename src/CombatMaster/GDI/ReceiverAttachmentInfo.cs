/*
 * Holds a receiver attachment's asset references as an editor-created asset: a UI prefab plus
 * three level-of-detail meshes and a material for its view.
 */
using UnityEngine;
using Telnovik.AssetBundles;

namespace CombatMaster.GDI
{
	[System.Serializable] 
	[CreateAssetMenu(fileName = "ReceiverAttachmentInfo", menuName = "CombatMaster/GDI/ReceiverAttachmentInfo")]
	[EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Receiver)]
	public class ReceiverAttachmentInfo : AttachmentInfo
	{
		#region ----UI----

		/// <summary>
		/// Private with a read-only property, unlike the public view fields below, so other code
		/// can read it but not reassign it.
		/// </summary>
		[SerializeField][AssetType(typeof(GameObject))]
		private AssetRef _uiPrefab;

		public AssetRef UiPrefab => _uiPrefab;

		#endregion

		/// <summary>
		/// Lod0 to Lod2 are one mesh per level of detail.
		/// </summary>
		[Header("View")]

		[SerializeField]
		[AssetType(typeof(Mesh))]
		public AssetRef ReceiverLod0;

		[SerializeField]
		[AssetType(typeof(Mesh))]
		public AssetRef ReceiverLod1;

		[SerializeField]
		[AssetType(typeof(Mesh))]
		public AssetRef ReceiverLod2;

		[SerializeField]
		[AssetType(typeof(Material))]
		public AssetRef Material;
	}
}
