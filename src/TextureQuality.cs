/// <summary>
/// Texture quality tiers Low, Medium and High, stored as 0 to 2, so Low is the default.
/// </summary>
public enum TextureQuality : int
{
    Low = 0,
    Medium = 1,
    High = 2,
}
