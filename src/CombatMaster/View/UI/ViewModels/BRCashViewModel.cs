/*
 * Exposes read-only bindable properties for an item's icon, name, description and rarity visuals,
 * each computed by a getter on every read; Setup stores the entity type, then calls RefreshAll.
 */
using CombatMaster.GDI;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    public partial class BRCashViewModel : APropertyBindableBehaviour
    {
        /// <summary>
        /// Expression-bodied, so every read calls GetIcon again and nothing is cached here.
        /// </summary>
        [Bindable] private Sprite Icon => GetIcon();
        [Bindable] private string Name => GetName();
        [Bindable] private string Description => GetDescription();
        [Bindable] private Color RarityColor => GetRarityColor();
        [Bindable] private Color RarityHighLightColor => GetRarityHighLightColor();
        [Bindable] private Sprite RarityIcon => GetRarityIcon();
        [Bindable] private string RarityName => GetRarityName();

        EntityType _entityType;
        ResourceInfo _resourceInfo;

        public void Setup(EntityType entityType)
        {
            _entityType = entityType;
            // Runs after the assignment, so anything RefreshAll reads from _entityType sees the
            // new value.
            RefreshAll();
        }
    }
}
