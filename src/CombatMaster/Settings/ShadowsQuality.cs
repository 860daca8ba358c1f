/*
 * Shadow quality in four steps from Off to High; Off is zero.
 */
namespace CombatMaster.Settings
{
	public enum ShadowsQuality
	{
		Off,
		Low,
		Medium,
		High
	}
}
