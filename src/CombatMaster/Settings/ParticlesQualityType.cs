/*
 * Particle quality Low, Medium or High; Low is the zero default.
 */
namespace CombatMaster.Settings
{
	public enum ParticlesQualityType
	{
		Low,
		Medium,
		High
	}
}
