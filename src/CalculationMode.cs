/// <summary>
/// Selects Fixed, DistanceBased or SpeedBased calculation, stored as ints zero to two.
/// </summary>
public enum CalculationMode : int
{
    Fixed = 0,
    DistanceBased = 1,
    SpeedBased = 2,
}
