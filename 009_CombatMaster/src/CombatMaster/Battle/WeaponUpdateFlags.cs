namespace CombatMaster.Battle
{
    /// <summary>
    /// What of a weapon's data a view applies
    /// </summary>
    [System.Flags]
    public enum WeaponUpdateFlags
    {
        None = 0,
        Attachments = 1 << 0,
        Blueprint = 1 << 1
    }
}
