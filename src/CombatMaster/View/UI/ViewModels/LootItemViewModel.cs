/*
 * Shows a loot item's name, looked up in the game data by its entity type; the name is null when
 * no info is found.
 */
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class LootItemViewModel : APropertyBindableBehaviour
    {
        private LootItem _item;

        [Bindable]
        private string Name => GameBins.Entities.FindInfo(_item.EntityType)?.name;

        public void Setup(LootItem item)
        {
            _item = item;
            OnPropertyChanged();
        }
    }
}
