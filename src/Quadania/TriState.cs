/*
 * A three-way switch whose default value, 0, is NotSet, kept apart from Yes and No.
 */
namespace Quadania
{
    public enum TriState : int
    {
        NotSet,

        Yes,

        No
    }
}
