/*
 * Three states whose two names for each value, NotSet/None, Enabled/Yes and Disabled/No, equal 0,
 * 1 and 2.
 */
namespace Telnovik.Utils
{
    public enum ThreeState
    {
        NotSet,
        None = 0,

        Enabled,
        Yes = 1,

        Disabled,
        No = 2
    }
}
