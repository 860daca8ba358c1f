/*
 * Opens the item preview for a loot item: wristband rewards use the wristband view and every other
 * reward the weapon view, via the default opener looked up on each call.
 */
using CombatMaster.GDI.Loot;
using CombatMaster.View.UI.Commands;

namespace CombatMaster.View.UI
{
    public static class LootItemExtensions
    {
        public static void OpenPreview(this LootItem item)
        {
            if (item.Reward == Quadania.RewardItemType.Wristband)
                PreviewWeaponOpener.Default.OpenWithWristband(item.EntityType);
            else
                PreviewWeaponOpener.Default.OpenWithWeapon(item.EntityType);
        }
    }
}
