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
		protected WeaponRarity _rarity;

		[SerializeField]
		protected TracerType _tracerType;

		public Sprite Icon { get; }

		public Sprite Artwork { get; }

		public bool IsSecret => _isSecret;

		public bool IsComingSoon => _isComingSoon;

		public bool IsPremium => _isPremium;

		public int LevelLock => _levelLock;

		public WeaponRarity Rarity => _rarity;

		public TracerType TracerType => _tracerType;

		public WeaponInfo WeaponInfo { get; }
	}
}
