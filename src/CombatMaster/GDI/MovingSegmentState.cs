/*
 * Movement speeds Walk, Run and Sprint; Walk is the zero default.
 */
namespace CombatMaster.GDI
{
    public enum MovingSegmentState
    {
        Walk,
        Run,
        Sprint
    }
}
