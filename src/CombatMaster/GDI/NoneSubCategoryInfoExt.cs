/*
 * Concrete subcategory extension that adds no fields and keeps the base no-op OnValidate.
 */
namespace CombatMaster.GDI
{
	public class NoneSubCategoryInfoExt : SubCategoryInfoExt
	{
	}
}
