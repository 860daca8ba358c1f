using Telnovik.Binding;

namespace CombatMaster.View.UI.ViewModels
{
    /// <summary>
    /// The mark over a buy station on the screen: how far it is, in whole metres
    /// </summary>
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
