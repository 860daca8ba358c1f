/*
 * Lists and prices one camo type for a weapon. Setup sets the weapon and type. Initialize gathers
 * the camos of that type and marks this category as the shared Equipped one if it holds the
 * equipped camo. CalculatePriceDataAsync then finds the cheapest shop loot that contains a camo
 * the player lacks, and ApplyPriceData turns it into a localized price. Initialize must run first,
 * because without it the camo list is empty and no price is found. The calculation must finish
 * before applying.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using CombatMaster.View.UI.Common;
using Cysharp.Threading.Tasks;
using EnhancedUI.EnhancedScroller;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.Purchasing;

namespace CombatMaster.View.UI.ViewModels
{
    public class CamoCategoryViewModel : APropertyBindableBehaviour
    {
        [SerializeField] private EnhancedScrollerCellView _expandingCellView;
        private EntityType _weapon;
        private List<CamoAttachmentInfo> _camos = new();
        private ShopLootInfo _cheapest;

        /// <summary>
        /// Static across all categories: a later matching Initialize replaces an earlier one, and a
        /// non-matching one never clears it.
        /// </summary>
        public static CamoCategoryViewModel Equipped { get; private set; }

        public CamoType Type { get; private set; }

        public CamoType Id => Type;

        public EnhancedScrollerCellView ExpandingCellView => _expandingCellView;

        public CamoCategoryViewModel PriceCalculatorWrapper => this;

        public bool IsActiveViewModel { get; private set; }

        [Bindable]
        private string CategoryName => Type.ToString();

        [Bindable]
        private string Price { get; set; }

        public void Setup(EntityType weapon, CamoType type)
        {
            _weapon = weapon;
            Type = type;
        }

        [Callable]
        private void Select() => FindObjectOfType<LobbyUIManager>().Windows().CamoSelectWindow.Open(Type);

        public void Initialize()
        {
            _camos = GameBins.Entities.Attachments.Infos.OfType<CamoAttachmentInfo>().Where(camo => camo.CamoType == Type).ToList();
            if (_camos.Any(camo => camo.Type == CommonUtils.GetEquippedCamoAttachment()))
                Equipped = this;
        }

        public async UniTask CalculatePriceDataAsync()
        {
            // True only while the calculation runs, from entry through the yield to the end.
            IsActiveViewModel = true;
            await UniTask.Yield();
            var locked = _camos.Where(camo => !Player.Profile.Arsenal.HasItem(_weapon, camo.Type)).Select(camo => camo.Type).ToList();
            // Orders by BuyPrice value: bundles priced 5 and 3 that both hold a locked camo give
            // the 3 one. When nothing is locked or no loot matches, the result is null.
            _cheapest = GameBins.Entities.Loot.ShopLootInfos.Where(loot => loot.LootItems.Any(item => locked.Contains(item.EntityType)))
                .OrderBy(loot => loot.BuyPrice.Value).FirstOrDefault();
            IsActiveViewModel = false;
        }

        public void ApplyPriceData()
        {
            // A null cheapest loot clears the price before bindings refresh.
            Price = _cheapest == null ? null : InAAPManage.GetProductByEntityType(_cheapest.Type).metadata.localizedPriceString;
            OnPropertyChanged();
        }
    }
}
