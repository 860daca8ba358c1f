/*
 * Kinds of actor; None is the default value of zero.
 */
namespace CombatMaster.Battle
{
    public enum ActorType
    {
        None,
        Target,
        Bot
    }
}
