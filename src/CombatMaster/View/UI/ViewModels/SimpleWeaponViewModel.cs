/*
 * Presents one weapon's name, icon, category text and rarity-based colors and icon as bindable
 * properties: Setup looks the weapon up by entity type, then signals each property so bound views
 * re-read it.
 */
using System.Linq;

using UnityEngine;

using CombatMaster.GDI;
using CombatMaster.GDI.Managers;

using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class SimpleWeaponViewModel : APropertyBindableBehaviour
    {
        /// <summary>
        /// Every getter reads _info, so these values are only meaningful after Setup has run.
        /// </summary>
        [Bindable]
        private string Name { get => _info.name; }
        [Bindable]
        private Color RarityColor { get => _theme.GetRarityColor(_info.Rarity); }
        [Bindable]
        private Sprite Icon { get => _info.Icon; }
        [Bindable]
        private string Description { get => _info.ArsenalCategory.ToString(); }
        [Bindable]
        private Sprite RarityIcon { get => _theme.GetRarityIcon(_info.Rarity); }
        [Bindable]
        private Color RarityHighLightColor { get => _theme.GetRarityTopColor(_info.Rarity); }
        [Bindable]
        private string RarityName { get => _info.Rarity.ToString(); }

        /// <summary>
        /// Assigned in the Unity inspector; supplies the rarity colors and icon.
        /// </summary>
        [SerializeField] private UIInfo.ThemeUIInfo _theme;
        private EntityType _entityType;
        private WeaponInfo _info;


        public void Setup(EntityType entityType)
        {
            _entityType = entityType;
            _info = GameBins.Entities.Get<WeaponInfo>(_entityType);

            // Raised after the lookup so bindings re-read the getters against the new _info; each
            // later Setup call refreshes all seven properties.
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
