/// <summary>
/// Curve choices Standart, Linear and Dynamic, where Standart is zero and so the default.
/// </summary>
public enum ResponseCurve : int
{
    Standart = 0,
    Linear = 1,
    Dynamic = 2,
}
