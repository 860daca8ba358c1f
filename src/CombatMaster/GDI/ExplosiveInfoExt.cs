/*
 * Subcategory extension data holding an explosion radius and a time to explosion.
 */
using Telnovik.AssetBundles;

namespace CombatMaster.GDI
{
	public class ExplosiveInfoExt : SubCategoryInfoExt
	{
		public int ExplosionRadius;
		public float TimeToExplosion;
	}
}
