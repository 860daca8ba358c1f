using CombatMaster.GDI;

namespace CombatMaster.View.Lobby
{
    /// <summary>A weapon an operator holds in the lobby preview.</summary>
    public struct WeaponPreviewData
    {
        public EntityType Id;
    }
}
