/*
 * Binds a purchase result to a window. Setup stores the result and resets the bought flag. The
 * bindings list the rewards' loot items and the product's localized price. Buy starts a store
 * purchase whose callback records success and closes the overlay with that answer, which GetResult
 * returns afterwards.
 */
using System.Linq;
using Telnovik.Binding;
using Telnovik.UI;
using UnityEngine.Purchasing;
using CombatMaster.View.UI.Windows;

namespace CombatMaster.View.UI
{
    public class PurchaseResultView : APropertyBindableBehaviour, UIManager.IUIWindowWithResult<bool>
    {
        private PurchaseResult _purchase;
        private bool _bought;

        [Bindable]
        private Collection Rewards => new Collection(_purchase?.Rewards.Select(reward => reward.Item2));

        [Bindable]
        private string Price => _purchase?.BundleProduct.metadata.localizedPriceString;

        public void Setup(PurchaseResult purchase, bool? isBuyable)
        {
            _purchase = purchase;
            _bought = false;
            OnPropertyChanged();
        }

        [Callable]
        private void Buy() => InAAPManage.BuyProductByEntityType(_purchase.Bundle, result =>
        {
            _bought = result.Item1;
            ViewWindow.CloseOverlayWithConfirmation(_bought);
        });

        public bool GetResult() => _bought;
    }
}
