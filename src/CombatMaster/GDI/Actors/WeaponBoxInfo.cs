/*
 * A Unity asset, creatable from the editor menu, that configures a weapon box: its appear delay (0
 * to 12), prefab, spawn point color and six drop entries, each weighted by a chance.
 */
using System;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI.Actors
{
	[Serializable]
	[CreateAssetMenu(fileName = "WeaponBoxInfo", menuName = "CombatMaster/GDI/WeaponBoxInfo")]
	public class WeaponBoxInfo : TypeInfo
	{
		// Fields
		[Range(0f, 12f)]
		public float AppearDelay;
		/// <summary>
		/// The inspector accepts only GameObject assets here; code reads it through Prefab.
		/// </summary>
		[AssetType(typeof(GameObject))]
		[SerializeField]
		private AssetRef _prefab;
		public Color SpawnPointColor;
		/// <summary>
		/// Each entry pairs a drop randomizer type with its chance.
		/// </summary>
		[SerializeField]
		private ItemWithChance<WeaponDropRandomizer> _weaponDrop;
		[SerializeField]
		private ItemWithChance<LethalWeaponDropRandomizer> _lethalWeaponDrop;
		[SerializeField]
		private ItemWithChance<BulletsDropRandomizer> _bulletsDrop;
		[SerializeField]
		private ItemWithChance<CashDropRandomizer> _cashDrop;
		[SerializeField]
		private ItemWithChance<ArmorDropRandomizer> _armorDrop;
		[SerializeField]
		private ItemWithChance<GasMaskDropRandomizer> _gasMaskDrop;

		// Properties
		public AssetRef Prefab => _prefab;
	}
}
