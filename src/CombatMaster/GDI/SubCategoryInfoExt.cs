/*
 * Abstract base for subcategory extension data, with a virtual OnValidate that does nothing unless
 * overridden.
 */
namespace CombatMaster.GDI
{
	public abstract class SubCategoryInfoExt
	{
		public virtual void OnValidate()
		{
		}
	}
}
