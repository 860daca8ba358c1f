using CombatMaster.GDI;

namespace CombatMaster.View
{
    /// <summary>An item as the item widgets (a weapon icon, a weapon view) take it from a binding.</summary>
    public class ItemViewModel
    {
        public EntityType Type { get; set; }
    }
}
