/// <summary>
/// Off, On or OnlyHardCore, and default(HardcoreToggle) is Off because Off is zero.
/// </summary>
public enum HardcoreToggle : int
{
    Off = 0,
    On = 1,
    OnlyHardCore = 2,
}
