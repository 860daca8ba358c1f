/*
 * Declares a cell view type that adds no members to EnhancedScrollerCellView.
 */
using EnhancedUI.EnhancedScroller;

namespace CombatMaster.View.Binders
{
    public class ItemRenderer : EnhancedScrollerCellView
    {
    }
}
