/*
 * Profile lifecycle states; None is the zero default, then Loaded and Changed.
 */
namespace CombatMaster
{
    public enum ProfileState
    {
        None,
        Loaded,
        Changed
    }
}
