/*
 * Reload type whose multiplier is fixed at 1, with no configurable fields.
 */
namespace CombatMaster.GDI
{
	public class NoneReloadInfoExt : ReloadTypeInfoExt
	{
		public override float ReloadMultiplier
		{
			get
			{
				return 1f;
			}
		}
	}
}
