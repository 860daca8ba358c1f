/*
 * Frame rate choices whose values equal the frame count; Unlimited is 0, so it is the default.
 */
namespace CombatMaster.Settings
{
	public enum FrameRate
	{
		Fps30 = 30,
		Fps60 = 60,
		Fps120 = 120,
		Unlimited = 0
	}
}
