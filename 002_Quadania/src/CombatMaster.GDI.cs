using System;
using UnityEngine;
using Telnovik.AssetBundles;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityTypeBinding(EntityType.Kind.Attachment)]
	[CreateAssetMenu(fileName = "AttachmentInfo", menuName = "CombatMaster/GDI/AttachmentInfo")]
	public class AttachmentInfo : TypeInfo
	{
		public AttachmentRarity Rarity;

		[AssetType(typeof(Sprite))]
		[SerializeField]
		private AssetRef _spriteIcon;

		[AssetType(typeof(Sprite))]
		[SerializeField]
		private AssetRef _spriteIconForView;

		[AssetType(typeof(GameObject))]
		[SerializeField]
		private AssetRef _prefab;

		public bool IsVerticalGunsmith;

		public bool IsEmpty;

		[HideInInspector]
		public Vector2 IconPivot;

		[HideInInspector]
		public Vector2 IconRectSize;

		public ModificationStatsInfo ModDamage;
		public ModificationStatsInfo ModFireRate;
		public ModificationStatsInfo ModRange;
		public ModificationStatsInfo ModAdsTime;
		public ModificationStatsInfo ModMovementSpeed;
		public ModificationStatsInfo ModAdsMovementSpeed;
		public ModificationStatsInfo ModSprintSpeed;
		public ModificationStatsInfo ModSprintToFireTime;
		public ModificationStatsInfo ModVerticalRecoil;
		public ModificationStatsInfo ModHorizontalRecoil;
		public ModificationStatsInfo ModHipFireArea;
		public ModificationStatsInfo ModReloadTime;
		public ModificationStatsInfo ModMagazineSize;

		public AttachmentInfo() {}
	}
}
