/// <summary>
/// An XP boost the title data announces
/// </summary>
public struct XPBoostData
{
}
