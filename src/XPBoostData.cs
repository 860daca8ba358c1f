using System;

/// <summary>
/// When an XP boost ends; an unset value is DateTime.MinValue.
/// </summary>
public struct XPBoostData
{
    public DateTime EndTime;
}
