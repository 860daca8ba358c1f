/*
 * Names the stages of a round; Prepare is zero and so the default value.
 */
namespace CombatMaster.Battle
{
    public enum RoundPhase
    {
        Prepare,
        BattlePlay,
        BombPlanted,
        BombDefused,
        Done
    }
}
