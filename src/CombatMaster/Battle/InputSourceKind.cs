/*
 * Input source kinds: keyboard, gamepad, touch or bot.
 */
namespace CombatMaster.Battle
{
    public enum InputSourceKind
    {
        Keyboard,
        Gamepad,
        Touch,
        Bot
    }
}
