/// <summary>
/// Kinds of unit state; None is 0 and the default.
/// </summary>
public enum UnitStateKind
{
    None,
    Spawned,
    Moved,
    Damaged,
    Destroyed
}
