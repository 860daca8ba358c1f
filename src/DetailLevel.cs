/// <summary>
/// Detail tiers Low to High take values 0 to 2, and None sits apart at 255.
/// </summary>
public enum DetailLevel : int
{
    Low = 0,
    Mid = 1,
    High = 2,
    None = 255,
}
