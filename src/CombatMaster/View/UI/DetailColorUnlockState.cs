/*
 * Two values, Locked as 0, which is also the default, and Unlocked.
 */
namespace CombatMaster.View.UI
{
    public enum DetailColorUnlockState
    {
        Locked,
        Unlocked
    }
}
