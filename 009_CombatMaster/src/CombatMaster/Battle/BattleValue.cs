namespace CombatMaster.Battle
{
    /// <summary>
    /// A value of a battle object that its views read and set (an arm inspecting a weapon, a joystick disabled)
    /// </summary>
    public class BattleValue<T>
    {
        public T Value { get; set; }
    }
}
