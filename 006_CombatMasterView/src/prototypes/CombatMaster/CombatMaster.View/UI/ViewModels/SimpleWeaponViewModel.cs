using System.Linq;

using UnityEngine;

using CombatMaster.GDI;

using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class SimpleWeaponViewModel : APropertyBindableBehaviour
    {
        [Bindable]
        private string Name { get => _info.Name.Value; }
        [Bindable]
        private Color RarityColor { get => _info.Rarity.Value.RarityColor; }
        [Bindable]
        private Sprite Icon { get => _info.Icon.Sprite; }
        [Bindable]
        private string Description { get => _info.Description; }
        [Bindable]
        private Sprite RarityIcon { get => _info.Rarity.Value.RarityIcon; }
        [Bindable]
        private Color RarityHighLightColor { get => _info.Rarity.Value.RarityHighLightColor; }
        [Bindable]
        private string RarityName { get => _info.Rarity.Value.RarityName; }

        private EntityType _entityType;
        private WeaponInfo _info;


        public void Setup(EntityType entityPrism)
        {
            _entityType = entityPrism;
            _info = _entityType.Get<WeaponInfo>().First();

            this.RaisePropertyChangedEvent(nameof(Name));
            this.RaisePropertyChangedEvent(nameof(RarityColor));
            this.RaisePropertyChangedEvent(nameof(Description));
            this.RaisePropertyChangedEvent(nameof(Icon));
            this.RaisePropertyChangedEvent(nameof(RarityIcon));
            this.RaisePropertyChangedEvent(nameof(RarityHighLightColor));
            this.RaisePropertyChangedEvent(nameof(RarityName));
        }
    }
}
