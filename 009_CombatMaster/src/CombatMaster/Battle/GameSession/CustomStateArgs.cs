namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// How players are put back when a round resets
    /// </summary>
    public class CustomStateArgs
    {
        public bool Freeze;
    }
}
