using System;

/// <summary>
/// An XP boost the title data announces
/// </summary>
public struct XPBoostData
{
    /// <summary>When the boost ends (server time)</summary>
    public DateTime EndTime;
}
