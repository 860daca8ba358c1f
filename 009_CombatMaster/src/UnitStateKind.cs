/// <summary>
/// What a unit state token reports about a unit
/// </summary>
public enum UnitStateKind
{
    None,
    Spawned,
    Moved,
    Damaged,
    Destroyed
}
