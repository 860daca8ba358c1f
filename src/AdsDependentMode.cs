/// <summary>
/// Int-backed three-way switch: Disabled at zero, Enabled, or OnlyInAds at two.
/// </summary>
public enum AdsDependentMode : int
{
    Disabled = 0,
    Enabled = 1,
    OnlyInAds = 2,
}
