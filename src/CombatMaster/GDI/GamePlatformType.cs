/*
 * Platform kinds; Unknown is the zero default, then PC, Android and IOS.
 */
namespace CombatMaster.GDI
{
    public enum GamePlatformType
    {
        Unknown,
        PC,
        Android,
        IOS
    }
}
