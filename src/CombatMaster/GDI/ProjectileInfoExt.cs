/*
 * Subcategory extension data for launched objects: a prefab reference limited to GameObject
 * assets, launch power, an IsExplosive flag and an explosion radius.
 */
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI
{
	public class ProjectileInfoExt : SubCategoryInfoExt
	{
		[AssetType(typeof(GameObject))]
		public AssetRef ProjectilePrefab;
		public float LaunchPower;
		public bool IsExplosive;
		public int ExplosionRadius;
	}
}
