/*
 * Abstract type info for a weapon blueprint: serialized icon and artwork references, secret,
 * coming-soon and premium flags, level lock, rarity and tracer type, each exposed through a
 * read-only property. It also links to a WeaponInfo that is looked up from the runtime data when
 * InitWithGDInfo is called.
 */
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	public abstract class WeaponBlueprintInfo : TypeInfo
	{
		[AssetType(typeof(Sprite))]
		[SerializeField]
		protected AssetRef _spriteIcon;

		[AssetType(typeof(Sprite))]
		[SerializeField]
		protected AssetRef _artwork;

		[SerializeField]
		protected bool _isSecret;

		[SerializeField]
		protected bool _isComingSoon;

		[SerializeField]
		protected bool _isPremium;

		[SerializeField]
		protected int _levelLock;

		[SerializeField]
		protected ItemRarity _rarity;

		[SerializeField]
		protected TracerColor _tracerType;

		/// <summary>
		/// Each read of Icon or Artwork calls LoadSprite again, because neither property caches its
		/// result.
		/// </summary>
		public Sprite Icon => _spriteIcon.LoadSprite();

		public Sprite Artwork => _artwork.LoadSprite();

		public bool IsSecret => _isSecret;

		public bool IsComingSoon => _isComingSoon;

		public bool IsPremium => _isPremium;

		public int LevelLock => _levelLock;

		public ItemRarity Rarity => _rarity;

		public TracerColor TracerType => _tracerType;

		/// <summary>
		/// Stays null until InitWithGDInfo runs, since that method is the only place that sets it.
		/// </summary>
		public WeaponInfo WeaponInfo { get; private set; }

		// A blueprint is a variant of its kind's default weapon (index 1 of its category and subcategory).
		public override void InitWithGDInfo(GDInfoRuntime info) => WeaponInfo = info.Get<WeaponInfo>(new EntityType(Type.Kind, Type.SubCategory, 1));
	}
}
