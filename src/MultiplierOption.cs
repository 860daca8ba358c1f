/// <summary>
/// No multiplier at zero, then X20 and X40 stored as 1 and 2.
/// </summary>
public enum MultiplierOption : int
{
    None = 0,
    X20 = 1,
    X40 = 2,
}
