/// <summary>
/// Outcome of a battle, with Defeat as 0, Victory as 1 and Draw as 2.
/// </summary>
public enum BattleResult
{
    Defeat,
    Victory,
    Draw
}
