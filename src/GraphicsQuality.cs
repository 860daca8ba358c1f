/// <summary>
/// Byte-backed quality tiers 0 to 3, with None at 255, the largest byte value.
/// </summary>
public enum GraphicsQuality : byte
{
    Low = 0,
    Medium = 1,
    High = 2,
    Ultra = 3,
    None = 255,
}
