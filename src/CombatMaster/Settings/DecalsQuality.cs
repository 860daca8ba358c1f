/*
 * Decal quality Off, Low or High; Off is the zero default.
 */
namespace CombatMaster.Settings
{
	public enum DecalsQuality
	{
		Off,
		Low,
		High
	}
}
