    /// <summary>
    /// What an XP token applies to; Profile is 0 and the default.
    /// </summary>
    public enum XpTokenType
    {
        Profile,
        Weapon,
        BattlePass
    }
