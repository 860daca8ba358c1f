/// <summary>
/// Platforms Android, IOS and Steam at 0 to 2, plus an Any value at 3.
/// </summary>
public enum Platform : int
{
    Android = 0,
    IOS = 1,
    Steam = 2,
    Any = 3,
}
