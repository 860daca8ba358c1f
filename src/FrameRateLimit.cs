/// <summary>
/// Two-option limit whose stored values 0 and 1 differ from the numbers in its names.
/// </summary>
public enum FrameRateLimit : int
{
    X30 = 0,
    X60 = 1,
}
