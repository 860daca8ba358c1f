using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    /// <summary>An offer of the shop's loot (double-XP tokens on the account screen), shown where the player holds none.</summary>
    public class ShopLootViewModel : APropertyBindableBehaviour
    {
    }
}
