/*
 * Holds a single settable EntityType value named Type.
 */
using CombatMaster.GDI;

namespace CombatMaster.View
{
    public class ItemViewModel
    {
        public EntityType Type { get; set; }
    }
}
