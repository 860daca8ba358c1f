/*
 * Weapon blueprint asset holding two asset references: the gameplay prefab reference is returned
 * as stored, while the UI prefab is resolved into a GameObject on demand.
 */
using Telnovik.AssetBundles;
using System;
using UnityEngine;

namespace CombatMaster.GDI
{
	[Serializable]
	[EntityType(EntityType.Weapon)]
	[CreateAssetMenu(fileName = "OtherWeaponBlueprint", menuName = "CombatMaster/GDI/OtherWeaponBlueprint")]
	public class OtherWeaponBlueprintInfo : WeaponBlueprintInfo
	{
		[SerializeField]
		[AssetType(typeof(GameObject))]
		private AssetRef _prefab;

		[AssetType(typeof(GameObject))]
		[SerializeField]
		private AssetRef _uiPrefab;

		private GameObject _cachedUIPrefab;

		public OtherWeaponBlueprintInfo()
		{
		}

		public AssetRef Prefab
		{
			get
			{
				return this._prefab;
			}
		}

		public GameObject UiPrefab
		{
			get
			{
				// Looked up on first access and cached; a null result, or a destroyed object under
				// Unity's equality, triggers another lookup on the next access.
				if (this._cachedUIPrefab == null)
				{
					this._cachedUIPrefab = ResourcesDirectory.Get<GameObject>(this._uiPrefab);
				}
				return this._cachedUIPrefab;
			}
		}
	}
}
