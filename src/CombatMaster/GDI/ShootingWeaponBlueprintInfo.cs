/*
 * Holds the editor-authored setup of a shooting weapon blueprint. For each attachment slot it
 * stores which attachment entity type the slot carries and which materials go with it. It also
 * stores charm, reticle and sticker types, ironsight and scope-rail materials, and a folded-sights
 * flag. Values live in serialized private fields set in the Unity inspector and are exposed only
 * through get-only properties, so this type offers no way to change them at runtime. The
 * EntityTypeFilter attributes narrow what the inspector offers for each field to attachments of
 * one slot, with an empty choice allowed.
 */
using System;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	/// <summary>
	/// The class-level filter ties this blueprint to the Weapon category, and CreateAssetMenu adds
	/// a menu entry that creates a new asset named ShootingWeaponBlueprint.
	/// </summary>
	[Serializable]
	[EntityTypeFilter(EntityType.Category.Weapon)]
	[CreateAssetMenu(fileName = "ShootingWeaponBlueprint", menuName = "CombatMaster/GDI/ShootingWeaponBlueprint")]
	public class ShootingWeaponBlueprintInfo : WeaponBlueprintInfo
	{
		public AssetRef BodyMaterial
		{
			get
			{
				return default(AssetRef);
			}
		}

		/// <summary>
		/// Returns the stored charm type as is; since the field allows empty, it may be empty when
		/// no charm was chosen.
		/// </summary>
		public EntityType Charm
		{
			get
			{
				return this._charm;
			}
		}

		public EntityType Reticle
		{
			get
			{
				return this._reticle;
			}
		}

		public EntityType Sticker
		{
			get
			{
				return this._sticker;
			}
		}

		/// <summary>
		/// The serialized bool defaults to false, so folded sights stay enabled unless an asset
		/// turns this on.
		/// </summary>
		public bool DisableFoldedSights
		{
			get
			{
				return this._disableFoldedSights;
			}
		}

		public AssetRef IronsightMaterial
		{
			get
			{
				return this._ironsightMaterial;
			}
		}

		public AssetRef ScopeRailMaterial
		{
			get
			{
				return this._scopeRailMaterial;
			}
		}

		/// <summary>
		/// Each slot field pairs an attachment with its materials. The Header attribute only groups
		/// these fields under "Attachments" in the inspector.
		/// </summary>
		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Receiver, AllowEmpty = true)]
		[Header("Attachments")]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _receiverBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Trigger, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _triggerBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Barrel, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _barrelBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Underbarrel, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _underbarrelBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Grip, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _gripBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Laser, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _laserBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Magazine, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _magazineBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Muzzle, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _muzzleBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Scope, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _scopeBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Stock, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _stockBlueprintData;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.StockConnector, AllowEmpty = true)]
		private ShootingWeaponBlueprintInfo.AttachmentBlueprintData _stockConnectorBlueprintData;

		/// <summary>
		/// Charm, reticle and sticker store only an entity type, with no material list, unlike the
		/// slot fields above.
		/// </summary>
		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Charm, AllowEmpty = true)]
		private EntityType _charm;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Reticle, AllowEmpty = true)]
		private EntityType _reticle;

		[SerializeField]
		[EntityTypeFilter(EntityType.Category.Attachment, (byte)AttachmentSlot.Sticker, AllowEmpty = true)]
		private EntityType _sticker;

		/// <summary>
		/// AssetType limits the inspector to Material assets, and the value is kept as an AssetRef
		/// rather than a loaded Material.
		/// </summary>
		[SerializeField]
		[AssetType(typeof(Material))]
		private AssetRef _ironsightMaterial;

		[SerializeField]
		[AssetType(typeof(Material))]
		private AssetRef _scopeRailMaterial;

		[SerializeField]
		private bool _disableFoldedSights;

		/// <summary>
		/// Being a serializable struct, it is stored inline in the blueprint asset, and an unset
		/// slot still holds default members rather than null.
		/// </summary>
		[Serializable]
		public struct AttachmentBlueprintData
		{
			public EntityType Attachment;

			/// <summary>
			/// Length and order are whatever the asset defines, and each entry is limited to
			/// Material assets in the inspector.
			/// </summary>
			[AssetType(typeof(Material))]
			public AssetRef[] Materials;
		}
	}
}
