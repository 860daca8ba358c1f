/*
 * Holds a scope attachment's scene references (lens hole object, reticle renderer, aim transform)
 * and picks the camera zoom offset for the weapon it is mounted on. ApplyWeapon stores the
 * weapon's EntityType, and GetCameraZoomOffset matches that stored value against per-weapon
 * entries first, then per-category entries, then falls back to the serialized default. ApplyWeapon
 * must run before GetCameraZoomOffset, or matching uses the default EntityType.
 */
using System;
using System.Collections.Generic;
using CombatMaster.GDI;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.View.Battle
{
	
	public class ScopeAttachmentView : AttachmentView
	{
		public GameObject LensHole;
		
		public MeshRenderer Reticle;
		
		public Transform Aim;
		
		/// <summary>
		/// FormerlySerializedAs keeps values saved under the old field name CameraZoomOffset when
		/// the asset is loaded.
		/// </summary>
		[FormerlySerializedAs("CameraZoomOffset")]
		[SerializeField]
		private float _defaultCameraZoomOffset;
		
		[SerializeField]
		private List<CameraCategoryOffset> _cameraCategoryOffsets;
		
		[SerializeField]
		private List<CameraWeaponOffset> _cameraWeaponOffsets;
		
		private WeaponBase _weapon;
		
		private DualScopeReticle _dualScopeReticle;
		
		private static readonly int _propertyId;
		/// <summary>
		/// Set by ApplyWeapon and read by both match predicates.
		/// </summary>
		private EntityType _weaponType;
		
		private bool MatchesWeapon(CameraWeaponOffset offset)
		{
			return offset.Weapon == _weaponType;
		}
		
		
		private void Update()
		{
		}
		
		
		public void ApplyWeapon(EntityType weapon)
		{
			_weaponType = weapon;
		}
		
		
		private bool MatchesCategory(CameraCategoryOffset offset)
		{
			// SubCategory is cast to WeaponCategory, so this compares the underlying numeric value
			// of the subcategory against the entry's category.
			return offset.WeaponCategory == (WeaponCategory)_weaponType.SubCategory;
		}
		
		public Vector3 GetAimVector()
		{
			return default(Vector3);
		}
		
		public Vector3 GetAimVector2()
		{
			return default(Vector3);
		}
		
		private void Refresh()
		{
		}
		
		private void Refresh3()
		{
		}
		
		public float GetOffsetValue()
		{
			return default(float);
		}
		
		private bool MatchesCategory2(CameraCategoryOffset offset)
		{
			return default(bool);
		}
		
		private bool MatchesCategory3(CameraCategoryOffset offset)
		{
			return default(bool);
		}
		
		public ScopeAttachmentView()
		{
		}
		
		public float GetCameraZoomOffset()
		{
			// Weapon entries win over category entries. Find returns the first match, so with
			// duplicates the earliest listed entry is used. Example: default 0.2, no weapon entry
			// for this type, and a category entry with Offset 0.5 for its subcategory gives 0.5.
			float result = _defaultCameraZoomOffset;
			if (_cameraWeaponOffsets.Exists(MatchesWeapon))
				result = _cameraWeaponOffsets.Find(MatchesWeapon).Offset;
			else if (_cameraCategoryOffsets.Exists(MatchesCategory))
				result = _cameraCategoryOffsets.Find(MatchesCategory).Offset;
			return result;
		}
		
		private void Awake()
		{
		}
		
		public float GetOffsetValue2()
        {
			return default(float);
		}
		
		public float GetOffsetValue3()
		{
			return default(float);
		}
		
		private bool MatchesCategory5(CameraCategoryOffset offset)
		{
			return default(bool);
		}
		
		private void Refresh4()
		{
		}
		
		public void ApplyWeapon2(EntityType weapon)
		{
		}
		
		public void ApplyWeapon3(EntityType weapon)
		{
		}
		
		private void Refresh2()
		{
		}
		
		private bool MatchesCategory4(CameraCategoryOffset offset)
		{
			return default(bool);
		}
		
		public void DestroyLensHole()
		{
			// Unity destroys the object at the end of the current frame, so it stays in the scene
			// until then.
			Destroy(LensHole);
		}
		
		private bool MatchesWeapon2(CameraWeaponOffset offset)
		{
			return default(bool);
		}
		
		private bool MatchesCategory6(CameraCategoryOffset offset)
		{
			return default(bool);
		}
		
		public void ApplyWeapon4(EntityType weapon)
		{
		}
		
		public float GetOffsetValue4()
		{
			return default(float);
		}
		
		private void Refresh5()
		{
		}
		
		public float GetOffsetValue5()
		{
			return default(float);
		}
		
		public void ApplyWeapon5(EntityType weapon)
		{
		}
		
		private void Refresh6()
		{
		}
		
		private bool MatchesCategory7(CameraCategoryOffset offset)
		{
			return default(bool);
		}
		
		private void Refresh7()
		{
		}
		
		private void Refresh8()
		{
		}
		
		public void SetReticle(EntityType weapon)
		{
		}
		
		public float GetOffsetValue6()
		{
			return default(float);
		}
		
		private bool MatchesCategory8(CameraCategoryOffset offset)
		{
			return default(bool);
		}
		
		public void ApplyWeapon6(EntityType weapon)
		{
		}
		
		private void Refresh9()
		{
		}
		
		public Vector3 AimVector
		{
			get
			{
				// Follows the Aim transform's current rotation, so the value changes whenever the
				// scope moves.
				return Aim.forward;
			}
		}
		
		public float GetOffsetValue7()
		{
			return default(float);
		}
		
		[Serializable]
		public struct CameraCategoryOffset
		{
			public WeaponCategory WeaponCategory;
			
			public float Offset;
		}
		
		[Serializable]
		public struct CameraWeaponOffset
		{
			[EntityTypeFilter(EntityType.Weapon)]
			public EntityType Weapon;
			
			public float Offset;
		}
	}
}
