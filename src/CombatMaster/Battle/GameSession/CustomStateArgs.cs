/*
 * Arguments with a single Freeze flag, false by default.
 */
namespace CombatMaster.Battle.GameSession
{
    public class CustomStateArgs
    {
        public bool Freeze;
    }
}
