/*
 * Shows one double XP token's name and held count from the game data. On selection, it passes the
 * token's entity type to the callback given in Setup.
 */
using System;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class DoubleXpTokenViewModel : APropertyBindableBehaviour
    {
        private DoubleXpTokenInfo _info;
        private Action<EntityType> _onSelect;

        [Bindable] private string Name => _info?.name;

        [Bindable] public int Count { get; private set; }

        public void Setup(EntityType token, int count, Action<EntityType> onSelect)
        {
            _info = GameBins.Entities.Get<DoubleXpTokenInfo>(token);
            Count = count;
            _onSelect = onSelect;
            OnPropertyChanged();
        }

        [Callable]
        private void Select() => _onSelect?.Invoke(_info.Type);
    }
}
