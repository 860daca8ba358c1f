/*
 * Four render quality levels from Low to Ultra; Low is zero.
 */
namespace CombatMaster.Settings
{
	public enum RenderQuality
	{
		Low,
		Medium,
		High,
		Ultra
	}
}
