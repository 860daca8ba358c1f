/*
 * Carries one entity type naming the item a preview should show.
 */
using CombatMaster.GDI;

namespace CombatMaster.View.UI
{
    public class PreviewArgs
    {
        public EntityType Item;
    }
}
