/*
 * Defines a weapon attachment asset that can be created from Unity's asset menu, holding rarity,
 * icon and prefab asset references, display flags and thirteen stat modifiers. The modifiers are
 * exposed as one ordered sequence by a single iterator, which both accessor members reuse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Telnovik.AssetBundles;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Category.Attachment)]
	[CreateAssetMenu(fileName = "AttachmentInfo", menuName = "CombatMaster/GDI/AttachmentInfo")]
	public class AttachmentInfo : TypeInfo
	{
		public ItemRarity Rarity;

		/// <summary>
		/// AssetType marks each reference's expected asset type, here Sprite.
		/// </summary>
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

		/// <summary>
		/// Public fields are still serialized but hidden from the Inspector.
		/// </summary>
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

		/// <summary>
		/// Yields all thirteen modifiers in a fixed order, null ones included; it runs lazily, so
		/// each enumeration reads the fields' current values.
		/// </summary>
		public virtual IEnumerable<ModificationStatsInfo> EnumModificationStatsInfo()
		{
			yield return ModDamage;
			yield return ModFireRate;
			yield return ModRange;
			yield return ModAdsTime;
			yield return ModMovementSpeed;
			yield return ModAdsMovementSpeed;
			yield return ModSprintSpeed;
			yield return ModSprintToFireTime;
			yield return ModVerticalRecoil;
			yield return ModHorizontalRecoil;
			yield return ModHipFireArea;
			yield return ModReloadTime;
			yield return ModMagazineSize;
		}

		/// <summary>
		/// Both accessors delegate here, so overriding EnumModificationStatsInfo changes them too.
		/// </summary>
		public virtual IEnumerable<ModificationStatsInfo> GetModificationStats() => EnumModificationStatsInfo();

		public virtual IEnumerable<ModificationStatsInfo> InfoForCalculations => EnumModificationStatsInfo();
	}
}
