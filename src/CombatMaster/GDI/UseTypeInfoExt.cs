/*
 * Abstract base for use-type extension data, with a virtual OnValidate that does nothing unless
 * overridden.
 */
namespace CombatMaster.GDI
{
	public abstract class UseTypeInfoExt
	{
		public virtual void OnValidate()
		{
		}
	}
}
