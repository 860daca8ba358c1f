using CombatMaster.GDI.Loot;
using CombatMaster.View.UI.Commands;

namespace CombatMaster.View.UI
{
    public static class LootItemExtensions
    {
        /// <summary>Opens the lobby's item preview on the loot item: a wristband as one, anything else as a weapon.</summary>
        public static void OpenPreview(this LootItem item)
        {
            if (item.Reward == Quadania.RewardItemType.Wristband)
                PreviewWeaponOpener.Default.OpenWithWristband(item.EntityType);
            else
                PreviewWeaponOpener.Default.OpenWithWeapon(item.EntityType);
        }
    }
}
