namespace CombatMaster
{
    /// <summary>
    /// State of the local profile against its last save
    /// </summary>
    public enum ProfileState
    {
        None,
        Loaded,
        Changed
    }
}
