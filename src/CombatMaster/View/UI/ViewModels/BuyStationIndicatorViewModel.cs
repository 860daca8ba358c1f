/*
 * Shows a whole-number distance. SetDistance rounds the float, turning 12.5 into 12 under Unity's
 * round-to-even, and then notifies the binding.
 */
using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    public class BuyStationIndicatorViewModel : APropertyBindableBehaviour
    {
        [Bindable]
        private int Distance { get; set; }

        public void SetDistance(float distance)
        {
            Distance = UnityEngine.Mathf.RoundToInt(distance);
            NotifyPropertyChanged(nameof(Distance));
        }
    }
}
