/*
 * Looks up an entity's info of type T from GameBins by entity type.
 */
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;

namespace CombatMaster.View.UI.Common.Library
{
    public static class MasterUseCases
    {
        public static T GetDIEntityView<T>(EntityType type) where T : TypeInfo => GameBins.Entities.Get<T>(type);
    }
}
