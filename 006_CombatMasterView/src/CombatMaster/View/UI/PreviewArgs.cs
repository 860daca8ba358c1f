using CombatMaster.GDI;

namespace CombatMaster.View.UI
{
    /// <summary>What the item preview shows: the item.</summary>
    public class PreviewArgs
    {
        public EntityType Item;
    }
}
