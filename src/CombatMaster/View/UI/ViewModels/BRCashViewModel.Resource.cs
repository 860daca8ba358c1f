/*
 * On start, takes the first cash resource in the game data and sets up for its type; with none,
 * Setup is not called here. Each getter returns null or a default value when the info or the theme
 * is missing.
 */
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    // The battle royale cash as the game data gives it: its icon, name and amount, and its rarity as the theme draws it.
    public partial class BRCashViewModel
    {
        [SerializeField] private UIInfo.ThemeUIInfo _theme;

        /// <summary>
        /// Reuses the cached info only while its Type matches _entityType; otherwise the assignment
        /// inside the expression reloads the cache and returns the new value.
        /// </summary>
        private ResourceInfo Info => _resourceInfo != null && _resourceInfo.Type == _entityType ? _resourceInfo : _resourceInfo = GameBins.Entities.Get<ResourceInfo>(_entityType);

        private void Start()
        {
            var cash = GameBins.Entities.Resources.Infos.OfType<CashResourceInfo>().FirstOrDefault();
            if (cash != null)
                Setup(cash.Type);
        }

        private Sprite GetIcon() => Info?.Icon;
        private string GetName() => Info?.name;
        private string GetDescription() => (Info as CashResourceInfo)?.CashAmount.ToString();
        private Color GetRarityColor() => Info != null && _theme != null ? _theme.GetRarityColor(Info.Rarity) : default;
        private Color GetRarityHighLightColor() => Info != null && _theme != null ? _theme.GetRarityTopColor(Info.Rarity) : default;
        private Sprite GetRarityIcon() => Info != null && _theme != null ? _theme.GetRarityIcon(Info.Rarity) : null;
        private string GetRarityName() => Info?.Rarity.ToString();
    }
}
