/*
 * Lets a type expose its BattleContext through one read-only property.
 */
namespace CombatMaster.Battle
{
    public interface IBattleContextOwner
    {
        BattleContext Context
        {
            get;
        }
    }
}
