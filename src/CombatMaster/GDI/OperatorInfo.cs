/*
 * Serializable asset describing one operator type: its faction, rarity and unlock flags, its
 * movement tuning values, and references to its icon, sound template and first- and third-person
 * views. The icon and sound template are loaded synchronously each time their properties are read.
 * The view references are returned as unloaded references.
 */
using System;
using System.Runtime.CompilerServices;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Category.Operators, 0)]
	[CreateAssetMenu(fileName = "OperatorInfo", menuName = "CombatMaster/GDI/OperatorInfo")]
	public class OperatorInfo : TypeInfo
	{
		public const float HeadHeight = 0.1f;

		[EntityType(EntityType.Category.Operators, 2)]
		public EntityType Fraction;

		
		public ItemRarity Rarity;

		
		public bool IsPremium;

		
		public bool IsSecret;

		
		public byte LevelLock;

		
		public bool IsHidden;

		
		[Header("Operator Individual Settings")]
		
		public float Height;

		
		public float JumpPower;

		
		public float MobilityMultiplier;

		
		public int FramesForClimb;

		
		public bool IsIgnorePickUpItems;

		
		[Header("View")]
		[AssetType(typeof(Sprite))]
		[SerializeField]
		private AssetRef _spriteIcon;

		
		[AssetType(typeof(OperatorTemplate))]
		[SerializeField]
		private AssetRef _soundsTemplate;

		
		[AssetType(typeof(GameObject))]
		[SerializeField]
		private AssetRef _firstPersonView;

		
		[AssetType(typeof(GameObject))]
		[SerializeField]
		private AssetRef _thirdPersonView;

		
		/// <summary>
		/// Each read runs the synchronous load again, blocking until it returns.
		/// </summary>
		public OperatorTemplate SoundsTemplate => _soundsTemplate.LoadAssetTypedSync<OperatorTemplate>();

		
		/// <summary>
		/// Handed out unloaded, so the caller chooses when to load the view.
		/// </summary>
		public AssetRef FirstPersonView => _firstPersonView;

		
		public AssetRef ThirdPersonView => _thirdPersonView;

		
		public Sprite Icon => _spriteIcon.LoadSprite();
	}
}
