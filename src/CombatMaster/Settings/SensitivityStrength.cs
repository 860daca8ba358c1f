/*
 * Sensitivity strength Low, Medium or High; Low is the zero default.
 */
namespace CombatMaster.Settings
{
	public enum SensitivityStrength
	{
		Low,
		Medium,
		High
	}
}
