/*
 * Carries one public EntityType field, Id.
 */
using CombatMaster.GDI;

namespace CombatMaster.View.Lobby
{
    public struct WeaponPreviewData
    {
        public EntityType Id;
    }
}
