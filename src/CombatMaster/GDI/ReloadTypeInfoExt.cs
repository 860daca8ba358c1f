/*
 * Base for reload-type settings: subclasses supply the multiplier, and the validation hook does
 * nothing by default.
 */
namespace CombatMaster.GDI
{
	public abstract class ReloadTypeInfoExt
	{
		public abstract float ReloadMultiplier { get; }

		public virtual void OnValidate()
		{
		}
	}
}
