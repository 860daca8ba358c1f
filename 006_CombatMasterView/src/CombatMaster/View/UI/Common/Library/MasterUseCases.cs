using CombatMaster.GDI;
using CombatMaster.GDI.Managers;

namespace CombatMaster.View.UI.Common.Library
{
    public static class MasterUseCases
    {
        /// <summary>The game data of an entity, as the given type, or null.</summary>
        public static T GetDIEntityView<T>(EntityType type) where T : TypeInfo => GameBins.Entities.Get<T>(type);
    }
}
