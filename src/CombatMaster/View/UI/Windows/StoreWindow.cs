/*
 * Lists shop bundles for one entity group and lets the player select a bundle to preview. When the
 * window is shown, it reads the category from the history data, gathers the matching bundles and
 * rebuilds the bound Bundles collection with one view model per bundle. Each view model reports a
 * selection back through OnSelect. That call either rebuilds the list for a group or previews a
 * single bundle and broadcasts the choice through the static UpdateSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using Telnovik.Binding;
using Telnovik.UI;
using CombatMaster.View.Binders;
using CombatMaster.View.UI.ViewModels;
using EnhancedUI.EnhancedScroller;
using JetBrains.Annotations;
using UnityEngine.Purchasing;

namespace CombatMaster.View.UI.Windows
{
    public class StoreWindow : UIWindow
    {
        [SerializeField] private EnhancedScroller _scrollRect;
        [SerializeField] private ShopBundleViewModel _previewSelectedBundle;
        [SerializeField] private EnhancedCollectionBinder _enhancedCollectionBinder;
        /// <summary>
        /// Box is kept as the category whenever HistoryData is not an EntityType.
        /// </summary>
        private EntityType selectedCategory = EntityType.Box;
        private ShopBundleLootInfo selectedBundle = new ShopBundleLootInfo();
        private List<ShopBundleLootInfo> selectedBundles = new List<ShopBundleLootInfo>();
        
        [Callable]
        private void PreviewBundle()
        {
        }

        /// <summary>
        /// Replaces selectedBundle with the library entry for the type and sets up the preview.
        /// When offAllOthers is true, it also invokes UpdateSelected so other view models can react
        /// to the new choice.
        /// </summary>
        private void CreateNewBundle(EntityType entityType, bool offAllOthers = false)
        {
            selectedBundle = ShopProduct.Library.GetLootInfoByEntityType(entityType);
            _previewSelectedBundle.Setup(entityType);
            if (offAllOthers)
                ShopBundleViewModel.UpdateSelected?.Invoke(entityType);
        }
        
        private void ApplyWindowArgs()
        {
            if (HistoryData is EntityType category)
                selectedCategory = category;
        }
        
        /// <summary>
        /// Passing false drops coming-soon bundles. Consumables always pass the ownership test,
        /// while any other product type the player's loot store already contains is excluded. The
        /// loot store is disposed once the filter has run.
        /// </summary>
        public static List<ShopBundleLootInfo> GetAllAvailableBundles(bool withComingSoon = true)
        {
            using (var playerLootStore = new Player().Wallet.GetLootStore())
            {
                return GameBins.Entities.Loot.ShopBundleLootInfos.FindAll(x => (withComingSoon || !x.IsComingSoon) &&
                    (x.ProductType == ProductType.Consumable || !playerLootStore.Contains(x.Type)));
            }
        }

        private void SelectEntityGroup(EntityType entityTypeGroup)
        {
            using (var playerLootStore = new Player().Wallet.GetLootStore())
            {
                // A bundle matches when an EntityType built from its Kind and SubCategory, with 0
                // as the third argument, equals the group. Matches are ordered by
                // BuyPrice.CoinType.
                var bundles = GetAllAvailableBundles(false)
                    .FindAll(x => new EntityType(x.Type.Kind, x.Type.SubCategory, 0) == entityTypeGroup).OrderBy(x => x.BuyPrice.CoinType).ToList();

                // With no matches the method returns early and leaves the current list as it is.
                if (bundles.Count == 0)
                    return;

                var count = Bundles.Items.Count;

                var start = 0;
                
                // Each pass removes up to 20 items from index 0. For 45 items, count goes 45, 25,
                // 5, -15, removing 20, 20 and then 5.
                while (count > 0)
                {
                    Bundles.Items.RemoveRange(start, Math.Min(20, count));
                    count -= 20;
                }

                // The last flag is true for the final two bundles. With 5 bundles, 5 - 2 = 3, so
                // indexes 3 and 4 get true.
                var items = bundles.Select(x => new ShopBundleViewModel().Apply(x, Player.Bank.GetLootStore(),
                    playerLootStore, OnSelect, bundles.Count - 2 <= bundles.FindIndex(p => p == x))).ToList();

                // Select keeps the order of bundles, so the same index pairs each view model with
                // its bundle.
                for (int index = 0; index < items.Count; index++)
                {
                    items[index].withComingSoon = bundles[index].IsComingSoon;
                }
                
                
                Bundles.Items.AddRange(items);
            }
        }
        
        public override GameObject ExclusiveGameObject => _scrollRect.gameObject;

        [Bindable]
        private Collection Bundles { get; } = new Collection(null);

        private void OnSelect(EntityType entityType, bool group = false)
        {
            if(group)
                SelectEntityGroup(entityType);
            else
                CreateNewBundle(entityType, true);
        }

        /// <summary>
        /// ApplyWindowArgs must run first so the history category is used. The property
        /// notification comes last so the binding sees the rebuilt collection.
        /// </summary>
        protected override void Show(bool fromHistory)
        {
            ApplyWindowArgs();
            SelectEntityGroup(selectedCategory);
            OnPropertyChanged(nameof(Bundles));
        }

        [Serializable]
        public class Opener : UIManager.OpenerBase<StoreWindow>
        {
            /// <summary>
            /// Every opener ignores openType and calls Open with null.
            /// </summary>
            public void OpenDiamondStore(UIManager.EOpenType openType = default)
            {
                Open(null);
            }
            
            public void OpenDuskTokenStore(UIManager.EOpenType openType = default)
            {
                Open(null);
            }

            public void OpenGoldStore(UIManager.EOpenType openType = default)
            {
                Open(null);
            }

            public void OpenDirectStore(UIManager.EOpenType openType = default)
            {
                Open(null);
            }

            public void OpenStarStore(UIManager.EOpenType openType = default)
            {
                Open(null);
            }

            public void OpenLockStore(UIManager.EOpenType openType = default)
            {
                Open(null);
            }

            public void OpenStore(UIManager.EOpenType openType = default)
            {
                Open(null);
            }

            public void OpenMoneyStore(UIManager.EOpenType openType = default)
            {
                Open(null);
            }
        }
    }
}
