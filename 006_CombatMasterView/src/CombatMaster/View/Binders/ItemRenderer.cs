using EnhancedUI.EnhancedScroller;

namespace CombatMaster.View.Binders
{
    /// <summary>A list cell an EnhancedCollectionBinder fills with one item of its collection.</summary>
    public class ItemRenderer : EnhancedScrollerCellView
    {
    }
}
