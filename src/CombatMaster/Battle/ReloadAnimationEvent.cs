/*
 * Names the steps of a reload animation as enum members, numbered from zero.
 */
namespace CombatMaster.Battle
{
    public enum ReloadAnimationEvent
    {
        MagOut,
        MagIn,
        BoltOpen,
        BoltClose,
        ShoulderPush,
        FingerSnap,
        FocusDisappear
    }
}
