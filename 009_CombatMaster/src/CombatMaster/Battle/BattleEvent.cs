namespace CombatMaster.Battle
{
    /// <summary>
    /// An event of a battle object (a player's weapon was used, reloaded…): a signal its listeners subscribe to
    /// </summary>
    public class BattleEvent : Signal
    {
    }

    public class BattleEvent<T> : Signal<T>
    {
    }
}
